// Stand-in for Crystal Reports' web controls (CrystalDecisions.Web). Declared by two controls and used by
// no code; plain controls so that the declarations compile. Never placed in markup.
namespace CrystalDecisions.Web
{
    public class CrystalReportViewer : System.Web.UI.Control
    {
    }

    public class CrystalReportSource : System.Web.UI.Control
    {
    }
}

// Stand-in for the AjaxControlToolkit extenders, which cannot be had here. Only the members the program
// uses. The calendar renders nothing (dates are typed into their boxes); the key filter renders a few lines
// of script that keep out of its box the keys its FilterType and ValidChars do not allow, the numeric up/down
// extender a few that step its box within Minimum and Maximum, and the modal popup a few that show its panel
// when its target is clicked or Show() was called.
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>Base of the extenders: the control they extend, and whether they act.</summary>
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }

        private bool enabled = true;
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>The client id of a control beside this extender, or the id itself when there is none.</summary>
        protected string ClientIdOf(string id)
        {
            Control control = NamingContainer.FindControl(id);
            return control == null ? id : control.ClientID;
        }
    }

    public class CalendarExtender : ExtenderControlBase
    {
        public string PopupButtonID { get; set; }
    }

    [Flags]
    public enum FilterTypes
    {
        Custom = 1,
        Numbers = 2
    }

    public class FilteredTextBoxExtender : ExtenderControlBase
    {
        public FilterTypes FilterType { get; set; }
        public string ValidChars { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!Enabled)
                return;
            string valid = ((FilterType & FilterTypes.Numbers) != 0 ? "0123456789" : "") + ((FilterType & FilterTypes.Custom) != 0 ? ValidChars : "");
            writer.Write(string.Format(
                "<script>document.getElementById('{0}').addEventListener('keypress',function(e){{" +
                "if(e.key.length==1&&!e.ctrlKey&&'{1}'.indexOf(e.key)<0)e.preventDefault();}});</script>",
                ClientIdOf(TargetControlID), HttpUtility.JavaScriptStringEncode(valid)));
        }
    }

    public class NumericUpDownExtender : ExtenderControlBase
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double Step { get; set; }
        public string TargetButtonUpID { get; set; }
        public string TargetButtonDownID { get; set; }

        public NumericUpDownExtender()
        {
            Minimum = double.MinValue;
            Maximum = double.MaxValue;
            Step = 1;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!Enabled || string.IsNullOrEmpty(TargetButtonUpID) || string.IsNullOrEmpty(TargetButtonDownID))
                return;
            writer.Write(string.Format(CultureInfo.InvariantCulture,
                "<script>(function(){{var b=document.getElementById('{0}');" +
                "function step(d){{var v=parseFloat(b.value);if(isNaN(v))v={3};v=Math.min({2},Math.max({3},v+d));b.value=v;}}" +
                "document.getElementById('{4}').addEventListener('click',function(e){{e.preventDefault();step({1});}});" +
                "document.getElementById('{5}').addEventListener('click',function(e){{e.preventDefault();step(-{1});}});}})();</script>",
                ClientIdOf(TargetControlID), Step, Maximum, Minimum, ClientIdOf(TargetButtonUpID), ClientIdOf(TargetButtonDownID)));
        }
    }

    public class ModalPopupExtender : ExtenderControlBase
    {
        private bool shown;

        public string PopupControlID { get; set; }

        /// <summary>Shows the popup when this response reaches the browser.</summary>
        public void Show()
        {
            shown = true;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!Enabled)
                return;
            writer.Write(string.Format(CultureInfo.InvariantCulture,
                "<script>(function(){{var p=document.getElementById('{0}');p.style.display='{2}';" +
                "document.getElementById('{1}').onclick=function(){{p.style.display='block';return false;}};}})();</script>",
                ClientIdOf(PopupControlID), ClientIdOf(TargetControlID), shown ? "block" : "none"));
        }
    }
}

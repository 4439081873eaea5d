/*
 * A user control for the archive database: on first load it shows the date range of archived data,
 * on a button click it writes a timestamped backup file to the folder set in BackupPath, and it
 * can redirect to the archived daily performance report. Results and errors are shown through the
 * shared message control and the backup path label.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Commands_ArchiveDatabase : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Button btnBackupDatabase;
    protected WPT_DisplayMessage objWPT_DisplayMessage;
    protected System.Web.UI.WebControls.Label lblBackupPath;
    protected System.Web.UI.WebControls.Label WPT_Arch_Label;

    protected void Page_Load(object sender, EventArgs e)
    {        
         // The archive lookup runs only on the first request, not on postbacks.
         if(!this.Page.IsPostBack)
             {
                 string sa = "";
                 string eda = "";
                 DBComponents objCom = new DBComponents();
                 // When IsDataInWPT_Arch returns false, the label keeps its markup text; when both
                 // out values come back empty, the no-data message is shown.
                 if (objCom.IsDataInWPT_Arch(ref sa, ref eda))
                 {
                     if (sa == "" && eda == "")
                     {
                         WPT_Arch_Label.Text = "No data available in the archive database";
                     }
                     else
                     {
                         WPT_Arch_Label.Text = "Data available in the archive database from " + sa + "-" + eda;
                     }
                 }
                 

             }
    }

    protected void btnBackupDatabase_Click(object sender, EventArgs e)
  {
     backupDB();
   }

    private void backupDB()
    {
      try
      {
        string spath = System.Configuration.ConfigurationManager.AppSettings["BackupPath"].ToString();

        // The folder of BackupPath is created when missing, e.g. "/var/tmp/wpt_backup/WPT_" creates
        // "/var/tmp/wpt_backup".
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(spath));

        // The current time, as a Windows file time tick count, is appended to the BackupPath
        // prefix, giving a name like the prefix followed by digits and ".bak".
        spath = spath + System.DateTime.Now.ToFileTime().ToString() + ".bak";
        DBComponents objComp = new DBComponents();

        // The label is hidden before the attempt, so only a successful backup shows its path.
        lblBackupPath.Visible = false;

        if(objComp.BackupDatabase(spath))
        {
          objWPT_DisplayMessage.Message = "Successfully Done.";
          objWPT_DisplayMessage.DisplayMessageBox();
          objWPT_DisplayMessage.Visible=false;
            lblBackupPath.Text = "Backup Location : " + spath;
            lblBackupPath.Visible = true;
        }
        else
        {
            objWPT_DisplayMessage.Message = "Failed to Backup.";
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
      }
      catch(Exception ex)
      {
          // The exception text is added to the message only when the session flag
          // ExceptionDisplayFlag is "1".
          if (Session["ExceptionDisplayFlag"].ToString() == "1")
      {
        objWPT_DisplayMessage.Message = "Failed to Backup." + "System Error." + ex.Message;
      }
      else
      {
        objWPT_DisplayMessage.Message = "Failed to Backup." + "System Error.";
      }
        objWPT_DisplayMessage.DisplayError();
        objWPT_DisplayMessage.Visible = true;
      }
     
    }

  protected void Trend_Button_Click(object sender, EventArgs e)
    {
    }

    protected void DailyPerformanceReport_Button_Click(object sender, EventArgs e)
    {
        // Opens the daily performance report for archived data.
        Response.Redirect("~/WPT_RptDailyPerformanceMixed_Arch.aspx");
    }
}

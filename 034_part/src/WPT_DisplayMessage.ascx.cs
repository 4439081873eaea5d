/*
 * A user control that shows the text in Message in a label inside a panel, red for errors and
 * black for ordinary messages, or passes it with the page to WPT_Common to show as a message box
 * or confirm box. Set Message, and ConfirmButtonID for the confirm box, before calling a display
 * method. Only DisplayMessageBox also appends the text to a log file under c:\Temp. Failures while
 * logging are written to the Windows Application event log instead.
 */
using System;
using System.Diagnostics;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public class WPT_DisplayMessage : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Label lblMessage;
    protected System.Web.UI.WebControls.Panel panelMessageDisplay;

    /// <summary>
    /// Starts empty, so a display method called before Message is set shows blank text.
    /// </summary>
    private String strMessage = "";
    private String strConfirmButtonID = "";
    private WPT_Common objCommon = new WPT_Common();

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    public String Message
    {
        get
        {
            return strMessage;
        }
        set
        {
            strMessage = value;
        }
    }

    public String ConfirmButtonID
    {
        get
        {
            return strConfirmButtonID;
        }
        set
        {
            strConfirmButtonID = value;
        }
    }

    /// <summary>
    /// Shows the stored message in red and makes the panel visible.
    /// </summary>
    public void DisplayError()
    {
        lblMessage.Text = strMessage;
        lblMessage.ForeColor = System.Drawing.Color.Red;
        panelMessageDisplay.Visible = true;
    }

    public void DisplayMessage()
    {
        lblMessage.Text = strMessage;
        lblMessage.ForeColor = System.Drawing.Color.Black;
        panelMessageDisplay.Visible = true;
    }

    public void DisplayMessageBox()
    {
        this.objCommon.DisplayMessageBox(this.Page, this.strMessage);
        Log(strMessage, "WPTWebApp", "WPT_DisplayMessage");
        return;
    }

    /// <summary>
    /// Only hides the panel and leaves the label text, which the next display call overwrites.
    /// </summary>
    public void HideError()
    {
        panelMessageDisplay.Visible = false;
    }
		
		/// <summary>
		/// Unlike DisplayMessageBox, this call writes nothing to the log file.
		/// </summary>
		public void DisplayConfirmMessageBox()
    {
		this.objCommon.DisplayConfirmMessageBox(this.Page, this.strMessage, this.strConfirmButtonID);
		return;
    }

    /// <summary>
    /// The first try block picks a writer: a missing file is created with a header line, a file
    /// over 4,000,000 bytes is moved to a timestamped backup and replaced with a fresh one, and any
    /// other file is appended to.
    /// </summary>
    public void Log(String TextValue, String LogFileName, String ModuleName)
    {
        LogFileName = "WPTWebApp";
        String Path = "c:\\Temp\\" + LogFileName + ".txt";
        String BackUpPath = "c:\\Temp\\" + LogFileName + "_old.txt";
        StreamWriter FileWriter = null;

        try
        {
            if (!System.IO.File.Exists(Path))
            {
                System.IO.Directory.CreateDirectory("c:\\Temp");
                FileWriter = System.IO.File.CreateText(Path); // Create a file to write to.
                FileWriter.WriteLine(LogFileName + " Info-");
            }
            else
            {
                FileInfo Info1 = new FileInfo(Path);
                if (Info1.Length > 4000000)
                {
                   string nowDate;
                   string backFileName;
                   nowDate = DateTime.Now.ToString();
                   // Slashes and colons from the current time's text are replaced because Windows
                   // file names cannot contain them.
                   backFileName = nowDate.Replace("/", "_");
                   backFileName = backFileName.Replace(":", "_");
                   BackUpPath = "c:\\Temp\\" + LogFileName + "_" + backFileName + ".txt";
                   System.IO.File.Move(Path, BackUpPath);
                   FileWriter = System.IO.File.CreateText(Path); // Create a file to write to.
                   FileWriter.WriteLine(LogFileName + " WPTWebApp Info-");
                }
                else
                    FileWriter = System.IO.File.AppendText(Path);
            }
        }
        catch (System.IO.IOException SE)
        {
            WriteToEventLog(SE.Message, EventLogEntryType.Error);
            if (SE.InnerException != null)
                WriteToEventLog(SE.InnerException.Message, EventLogEntryType.Error);
        }
        catch (System.Exception ex)
        {
            WriteToEventLog(ex.Message, EventLogEntryType.Error);
        }

        // Writes only if the first block got a writer, so a failed open leaves just an event log
        // entry; each line is time;module;text.
        try
        {
            if (FileWriter != null)
            {
                FileWriter.WriteLine(DateTime.Now.ToString() + ";" + ModuleName + ";" + TextValue);
                FileWriter.Close();
            }
        }
        catch (System.Exception ex)
        {
            WriteToEventLog(ex.Message, EventLogEntryType.Error);
        }
    }

    /// <summary>
    /// Registers the source under the Application log if it is not registered yet, and returns
    /// false instead of throwing if registering or writing fails.
    /// </summary>
    public bool WriteToEventLog(string Entry, EventLogEntryType EventType)
    {
        string source = "WPTWebApp";
        try
        {
            if (!System.Diagnostics.EventLog.SourceExists(source))
                System.Diagnostics.EventLog.CreateEventSource(source, "Application");

            System.Diagnostics.EventLog.WriteEntry(source, Entry, EventType);
            return true;
        }
        catch
        {
            return false;
        }
    }
}

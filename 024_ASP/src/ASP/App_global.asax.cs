/*
 * Defines the application class, which fills each new session's keys with empty strings and
 * handles unhandled errors. On an error that has an inner exception, it checks that exception's
 * message: if the message matches either text, it starts a service and redirects to default.aspx;
 * otherwise it redirects to WPT_InternalError.aspx.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.ComponentModel.Design;

namespace ASP
{
	[global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
	public class global_asax : System.Web.HttpApplication
	{
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		/// <summary>
		/// Static flag that the first constructor call sets to true; later instances find it
		/// already set.
		/// </summary>
		internal static bool __initialized = false;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global_asax()
		{
			if ((__initialized == false))
			{
				__initialized = true;
			}
		}

		private void Application_Start(object sender, System.EventArgs e)
		{
		}

		private void Application_End(object sender, System.EventArgs e)
		{
		}

		private void Application_Error(object sender, System.EventArgs e)
		{
			
			Exception exc;
			
			// If there is no last error, or the error has no inner exception, the loop never runs
			// and no redirect is made.
			if(Context.Server.GetLastError() != null)
			{
				exc = Server.GetLastError(); 

				while (exc.InnerException != null) 
				{
					// Only the first inner exception's message is checked for these texts.
					// Either branch leaves the loop after its redirect.
					if (exc.InnerException.Message.Contains("error: 26") || exc.InnerException.Message.Contains("error: 40"))
					{
						WPT_Common wpt = new WPT_Common(); 
						wpt.StartService("MSSQLSERVER", 2000); 			
												
						Response.Redirect ("default.aspx");
						return;
					}
					else
					{
						Response.Redirect ("WPT_InternalError.aspx");
						return;
					}
				}
			}
						
		}

		private void Session_Start(object sender, System.EventArgs e)
		{
			// Each key starts as an empty string, so reads made before any other assignment return
			// "" rather than null.
			Session["UserID"] = ""; 
			Session["UserName"] = ""; 
			Session["SecurityLevel"] = ""; 
			Session["ExceptionDisplayFlag"] = ""; 
			Session["TrdReport"] = ""; 
		}

		private void Session_End(object sender, System.EventArgs e)
		{
		}
	}
}

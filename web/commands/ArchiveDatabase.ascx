<%@ Control Language="C#" AutoEventWireup="true" Inherits="Commands_ArchiveDatabase" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<asp:Label ID="WPT_Arch_Label" runat="server" /><br />
<asp:Button ID="btnBackupDatabase" runat="server" Text="Backup Database" OnClick="btnBackupDatabase_Click" />
<asp:Button ID="btnDailyPerformanceReport" runat="server" Text="Daily Performance Report" OnClick="DailyPerformanceReport_Button_Click" />
<asp:Label ID="lblBackupPath" runat="server" Visible="false" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />

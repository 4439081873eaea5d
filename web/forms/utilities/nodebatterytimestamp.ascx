<%@ Control Language="C#" AutoEventWireup="true" Inherits="Commands_NodeBatteryArchiveDatabase" %>
<%@ Register Src="~/commands/CommandSettings.ascx" TagName="CommandSettings" TagPrefix="wpt" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<wpt:CommandSettings ID="CommandSettings1" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Battery install date" />
<asp:TextBox ID="txtInstallDate" runat="server" Width="90" />
<asp:ImageButton ID="btnInstallDate" runat="server" ImageUrl="~/Images/calendar.gif" AlternateText="Calendar" OnClientClick="return false;" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtInstallDate" PopupButtonID="btnInstallDate" />
<asp:Panel ID="panelCmdLock" runat="server" />
<asp:Button ID="btnSend" runat="server" Text="Send" OnClick="btnSend_Click" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
<asp:SqlDataSource ID="nodeDS" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>" SelectCommand="SELECT ID, NodeName FROM WPT_Nodes ORDER BY ID" />

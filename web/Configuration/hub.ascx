<%@ Control Language="C#" AutoEventWireup="true" Inherits="Hub" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<asp:Label ID="Label1" runat="server" Text="Hub" Font-Bold="true" /><br />
<asp:Label ID="lblHubId" runat="server" Text="Network ID (1-F)" />
<asp:TextBox ID="txtHubID" runat="server" MaxLength="2" Width="40" /><br />
<asp:Label ID="Label2" runat="server" Text="Location" />
<asp:TextBox ID="txtLocation" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="Update" OnClick="btnAdd_Click" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />

<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="setpointlimits.ascx.cs" Inherits="Commands_SetpointLimits" %>
<%@ Register Src="~/commands/CommandSettings.ascx" TagName="CommandSettings" TagPrefix="wpt" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<wpt:CommandSettings ID="CommandSettings1" runat="server" />
<asp:Panel ID="panelLimits" runat="server" Visible="false">
    <table>
        <tr><td>Current Low Limit</td><td><asp:Label ID="lblLowLimit" runat="server" /></td>
            <td>New Low Limit</td><td><asp:TextBox ID="txtLowLimit" runat="server" Width="50" /></td></tr>
        <tr><td>Current High Limit</td><td><asp:Label ID="lblHighLimit" runat="server" /></td>
            <td>New High Limit</td><td><asp:TextBox ID="txtHighLimit" runat="server" Width="50" /></td></tr>
    </table>
    <asp:Button ID="btnSend" runat="server" Text="Send" OnClick="btnSend_Click" />
</asp:Panel>
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />

<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/013_part/src/IxteDorSettings.ascx.cs" Inherits="Commands_IxteDorSettings" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<table>
    <tr><td><asp:Label ID="Label9" runat="server" Text="DRAS Host" /></td><td><asp:TextBox ID="txtDRASHost" runat="server" Width="250" /></td></tr>
    <tr><td><asp:Label ID="Label5" runat="server" Text="User Name" /></td><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
    <tr><td><asp:Label ID="Label6" runat="server" Text="Password" /></td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
</table>
<asp:Panel ID="panelNode0" runat="server">
    <asp:RadioButton ID="rbtnDeltaOption" runat="server" GroupName="DROption" Text="Delta" AutoPostBack="true" OnCheckedChanged="rbtnDeltaOption_CheckedChanged" />
    <asp:RadioButton ID="rbtnFixedOption" runat="server" GroupName="DROption" Text="Fixed" AutoPostBack="true" OnCheckedChanged="rbtnFixedOption_CheckedChanged" />
</asp:Panel>
<asp:Panel ID="panelDelta" runat="server">
    <asp:Label ID="Label1" runat="server" Text="Moderate price delta" /> <asp:TextBox ID="txtModDeltaValue" runat="server" Width="50" /> <asp:Label ID="Label12" runat="server" Text="(°F)" /><br />
    <asp:Label ID="Label7" runat="server" Text="High price delta" /> <asp:TextBox ID="txtHighDeltaValue" runat="server" Width="50" /> <asp:Label ID="Label10" runat="server" Text="(°F)" />
</asp:Panel>
<asp:Panel ID="panelFixed" runat="server">
    <asp:Label ID="Label3" runat="server" Text="Moderate price setpoint" /> <asp:TextBox ID="txtPrice3" runat="server" Width="50" /> <asp:Label ID="Label14" runat="server" Text="(°F)" /><br />
    <asp:Label ID="Label4" runat="server" Text="High price setpoint" /> <asp:TextBox ID="txtPrice5" runat="server" Width="50" /> <asp:Label ID="Label15" runat="server" Text="(°F)" />
</asp:Panel>
<asp:Label ID="Label8" runat="server" Text="DR event pending:" /> <asp:Label ID="lblIsDREventPending" runat="server" />
<asp:HiddenField ID="hdnNoPendingEvent" runat="server" Value="No" />
<asp:HiddenField ID="hdnPendingEvent" runat="server" Value="Yes" /><br />
<asp:Label ID="Label11" runat="server" Text="Participate in DR events" />
<asp:RadioButton ID="rbtnYes" runat="server" GroupName="Participation" Text="Yes" />
<asp:RadioButton ID="rbtnNo" runat="server" GroupName="Participation" Text="No" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />

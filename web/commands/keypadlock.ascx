<%@ Control Language="C#" AutoEventWireup="true" Inherits="Commands_KeypadLock" %>
<%@ Register Src="~/commands/CommandSettings.ascx" TagName="CommandSettings" TagPrefix="wpt" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<wpt:CommandSettings ID="CommandSettings1" runat="server" />
<asp:Panel ID="panelCmdLock" runat="server" Visible="false">
    <asp:Label ID="Label1" runat="server" Text="Keypad" />
    <asp:Label ID="lblKeypadLocked" runat="server" />
    <asp:Button ID="btnLock" runat="server" Text="Lock" OnClick="btnLock_Click" />
    <asp:Button ID="btnUnLock" runat="server" Text="Unlock" OnClick="btnUnLock_Click" />
</asp:Panel>
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />

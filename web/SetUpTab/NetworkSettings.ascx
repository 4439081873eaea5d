<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/017_part/src/NetworkSettings.ascx.cs" Inherits="SetUpTab_NetworkSettings" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<table>
    <tr><td colspan="2"><b>Setpoint</b></td></tr>
    <tr><td><asp:Label ID="Label1" runat="server" Text="Min.Value(°F)" /></td>
        <td><asp:TextBox ID="txtSetTempMinVal" runat="server" Width="50" />
        <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtSetTempMinVal" Type="Integer" MinimumValue="55" MaximumValue="85"
            ErrorMessage="Valid Setpoint should be between 55°F and 85°F" ValidationGroup="Limits" /></td></tr>
    <tr><td><asp:Label ID="Label2" runat="server" Text="Max.Value(°F)" /></td>
        <td><asp:TextBox ID="txtSetTempMaxVal" runat="server" Width="50" />
        <asp:RangeValidator ID="RangeValidator6" runat="server" ControlToValidate="txtSetTempMaxVal" Type="Integer" MinimumValue="55" MaximumValue="85"
            ErrorMessage="Valid Setpoint should be between 55°F and 85°F" ValidationGroup="Limits" /></td></tr>
    <tr><td colspan="2"><b>Ambient temperature</b></td></tr>
    <tr><td><asp:Label ID="Label6" runat="server" Text="HighLimit(°F):" /></td>
        <td><asp:TextBox ID="txtTempHighLimit" runat="server" Width="50" />
        <asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="txtTempHighLimit" Type="Integer" MinimumValue="2" MaximumValue="9"
            ErrorMessage="Valid Setpoint should be between 2°F and 9°F" ValidationGroup="Limits" /></td></tr>
    <tr><td><asp:Label ID="Label5" runat="server" Text="LowLimit(°F):" /></td>
        <td><asp:TextBox ID="txtTempLowLimit" runat="server" Width="50" />
        <asp:RangeValidator ID="RangeValidator4" runat="server" ControlToValidate="txtTempLowLimit" Type="Integer" MinimumValue="2" MaximumValue="9"
            ErrorMessage="Valid Setpoint should be between 2°F and 9°F" ValidationGroup="Limits" /></td></tr>
    <tr><td>Battery alarm limit (%)</td>
        <td><asp:DropDownList ID="ddlBatteryLimit" runat="server">
            <asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>75</asp:ListItem>
        </asp:DropDownList></td></tr>
</table>
<asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" ValidationGroup="Limits" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />

<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/004_part/src/NodeMonitorTab_SetPointSetting.ascx.cs" Inherits="NodeMonitorTab_SetPointSettings" %>
<%@ Register Src="~/NodeMonitorTab/TimePicker.ascx" TagName="TimePicker" TagPrefix="wpt" %>
<asp:RadioButton ID="rbTwoSetPoint" runat="server" GroupName="SetPointCount" Text="2 Setpoints" Checked="true" AutoPostBack="true" OnCheckedChanged="rbTwoSetPoint_CheckedChanged" />
<asp:RadioButton ID="rdFourSetPoint" runat="server" GroupName="SetPointCount" Text="4 Setpoints" AutoPostBack="true" OnCheckedChanged="rdFourSetPoint_CheckedChanged" />
<asp:Panel ID="Panel1" runat="server">
    <table>
        <tr><th></th><th>Level</th><th>Start</th><th>End</th></tr>
        <tr><td>Setpoint 1</td>
            <td><asp:DropDownList ID="ddlSetPoint1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSetPoint1_SelectedIndexChanged">
                <asp:ListItem Value="1" Text="Occupied" Selected="True" /><asp:ListItem Value="0" Text="Unoccupied" /></asp:DropDownList></td>
            <td><wpt:TimePicker ID="TimePicker1" runat="server" /></td><td><wpt:TimePicker ID="TimePicker5" runat="server" /></td></tr>
        <tr><td>Setpoint 2</td>
            <td><asp:DropDownList ID="ddlSetPoint2" runat="server">
                <asp:ListItem Value="1" Text="Occupied" /><asp:ListItem Value="0" Text="Unoccupied" Selected="True" /></asp:DropDownList></td>
            <td><wpt:TimePicker ID="TimePicker2" runat="server" /></td><td><wpt:TimePicker ID="TimePicker6" runat="server" /></td></tr>
    </table>
    <asp:Panel ID="panel4SetPoint" runat="server">
        <table>
        <tr><td>Setpoint 3</td>
            <td><asp:DropDownList ID="ddlSetPoint3" runat="server">
                <asp:ListItem Value="1" Text="Occupied" Selected="True" /><asp:ListItem Value="0" Text="Unoccupied" /></asp:DropDownList></td>
            <td><wpt:TimePicker ID="TimePicker3" runat="server" /></td><td><wpt:TimePicker ID="TimePicker7" runat="server" /></td></tr>
        <tr><td>Setpoint 4</td>
            <td><asp:DropDownList ID="ddlSetPoint4" runat="server">
                <asp:ListItem Value="1" Text="Occupied" /><asp:ListItem Value="0" Text="Unoccupied" Selected="True" /></asp:DropDownList></td>
            <td><wpt:TimePicker ID="TimePicker4" runat="server" /></td><td><wpt:TimePicker ID="TimePicker8" runat="server" /></td></tr>
        </table>
    </asp:Panel>
</asp:Panel>

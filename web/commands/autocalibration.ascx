<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/002_part/src/AutoCalibration.ascx.cs" Inherits="Commands_AutoCalibration" %>
<%@ Register Src="~/commands/CommandSettings.ascx" TagName="CommandSettings" TagPrefix="wpt" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<wpt:CommandSettings ID="CommandSettings1" runat="server" />
<asp:Panel ID="panelButton" runat="server" Visible="false">
    Zone Control Pressure (PSI) <asp:TextBox ID="tbControlPressure" runat="server" Width="50" />
    <asp:Button ID="btnCalibrate" runat="server" Text="Calibrate" OnClick="btnCalibrate_Click" />
    <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
    <asp:Button ID="btnSetup" runat="server" Text="Setup" />
</asp:Panel>
<asp:Panel ID="panelSetup" runat="server" BorderStyle="Solid" BorderWidth="1px">
    <table>
        <tr><td>Control Pressure (PSI)</td><td><asp:TextBox ID="tbSetupControlPressure" runat="server" Width="50" /></td></tr>
        <tr><td>Pressure Tolerance (PSI)</td><td><asp:DropDownList ID="ddlPressureTolerance" runat="server">
            <asp:ListItem>0.2</asp:ListItem><asp:ListItem>0.5</asp:ListItem><asp:ListItem>1.0</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>Stability Block (hours)</td><td><asp:DropDownList ID="ddlStabilityBlock" runat="server">
            <asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblTempTolerance" runat="server" Text="Temperature Tolerance (°F)" /></td><td><asp:DropDownList ID="ddlTempTolerance" runat="server">
            <asp:ListItem>1.0</asp:ListItem><asp:ListItem>2.0</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>Period (days)</td><td><asp:DropDownList ID="ddlPeriod" runat="server">
            <asp:ListItem>7</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>60</asp:ListItem></asp:DropDownList></td></tr>
    </table>
    <uc:DisplayMessage ID="WPT_DisplayMessageSetup" runat="server" />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnRestore" runat="server" Text="Restore Defaults" OnClick="btnRestore_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="ModalSetup" runat="server" TargetControlID="btnSetup" PopupControlID="panelSetup" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
<asp:Panel ID="panelTable" runat="server" Visible="false">
    <asp:GridView ID="gvCalibrationStatus" runat="server" AutoGenerateColumns="false" AllowSorting="true"
        OnRowDataBound="gvCalibrationStatus_RowDataBound" OnSorting="gvCalibrationStatus_Sorting">
        <Columns>
            <asp:BoundField DataField="NodeID" HeaderText="Node ID" SortExpression="NodeID" />
            <asp:BoundField DataField="CalOffsetStr" HeaderText="Calibration Offset (°F)" SortExpression="CalOffsetStr" />
            <asp:BoundField DataField="ControlPressure" HeaderText="Control Pressure" SortExpression="ControlPressure" />
            <asp:BoundField DataField="Date" HeaderText="Date" SortExpression="Date" />
            <asp:BoundField DataField="Status" HeaderText="Status" SortExpression="Status" />
        </Columns>
    </asp:GridView>
</asp:Panel>

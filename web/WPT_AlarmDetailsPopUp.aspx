<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="~/005_part/src/WPT_AlarmDetailsPopUp.aspx.cs" Inherits="WPT_AlarmDetailsPopUp" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>WPT - Alarm Details</title></head>
<body>
    <form id="form1" runat="server">
        <h3>Node <asp:Label ID="lblNodeID" runat="server" /></h3>
        <h4>Setpoints</h4>
        <asp:GridView ID="gvSetPointDetails" runat="server" AutoGenerateColumns="true" />
        <asp:Label ID="lblNoSetPoint" runat="server" Text="No setpoint data." Visible="false" />
        <h4>Node Details</h4>
        <asp:GridView ID="gvNodeDetails" runat="server" AutoGenerateColumns="true" OnRowDataBound="gvNodeDetails_RowDataBound" />
        <asp:Label ID="lblNoNodeDetails" runat="server" Text="No node details." Visible="false" />
        <h4>Alarms</h4>
        <asp:GridView ID="gvAlarmDetails" runat="server" AutoGenerateColumns="true" OnRowDataBound="gvAlarmDetails_RowDataBound" />
        <asp:Label ID="lblNoAlarm" runat="server" Text="No active alarms." Visible="false" />
        <h4>Calibration</h4>
        <asp:GridView ID="gvCalibrationDetails" runat="server" AutoGenerateColumns="true" OnRowDataBound="gvCalibrationDetails_RowDataBound" />
        <asp:Label ID="lblNoCalibration" runat="server" Text="No calibration data." Visible="false" />
    </form>
</body>
</html>

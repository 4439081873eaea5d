<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/003_part/src/NodeStatusEquip003.ascx.cs" Inherits="Commands_NodeStatus" %>
<asp:GridView ID="gvNodeStatus" runat="server" AutoGenerateColumns="false" AllowSorting="true"
    OnRowDataBound="gvNodeStatus_RowDataBound" OnSorting="gvNodeStatus_Sorting" EmptyDataText="No node has reported yet.">
    <Columns>
        <asp:BoundField DataField="NodeID" HeaderText="Node ID" SortExpression="NodeID" />
        <asp:BoundField DataField="NodeName" HeaderText="Node Name" SortExpression="NodeName" />
        <asp:BoundField DataField="Setpoint" HeaderText="Setpoint (°F)" SortExpression="Setpoint" />
        <asp:BoundField DataField="CoolAbove" HeaderText="Cool Above (°F)" SortExpression="CoolAbove" />
        <asp:BoundField DataField="HeatBelow" HeaderText="Heat Below (°F)" SortExpression="HeatBelow" />
        <asp:BoundField DataField="ZoneTemp" HeaderText="Zone Temp (°F)" SortExpression="ZoneTemp" />
        <asp:BoundField DataField="CalOffset" HeaderText="Calibration Offset (°F)" SortExpression="CalOffset" />
        <asp:BoundField DataField="HopCount" HeaderText="Hop Count" SortExpression="HopCount" />
        <asp:BoundField DataField="Battery" HeaderText="Battery" SortExpression="Battery" />
        <asp:BoundField DataField="RoutingInfo" HeaderText="Routing" SortExpression="RoutingInfo" />
        <asp:BoundField DataField="RSSICurrent" HeaderText="RSSI Current" SortExpression="RSSICurrent" />
        <asp:BoundField DataField="RSSIMin" HeaderText="RSSI Min" SortExpression="RSSIMin" />
        <asp:BoundField DataField="RSSIAvgMin" HeaderText="RSSI Avg Min" SortExpression="RSSIAvgMin" />
        <asp:BoundField DataField="Time" HeaderText="Time" SortExpression="Time" />
    </Columns>
</asp:GridView>

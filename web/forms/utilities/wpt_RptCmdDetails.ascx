<%@ Control Language="C#" AutoEventWireup="true" Inherits="WPT_RptCmdDetails" %>
<asp:Button ID="btnViewChart" runat="server" Text="Refresh" OnClick="btnViewChart_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound" EmptyDataText="No command details.">
    <Columns>
        <asp:BoundField DataField="NodeID" HeaderText="Node ID" />
        <asp:BoundField DataField="NodeName" HeaderText="Node Name" />
        <asp:BoundField DataField="SetPointLowLimit" HeaderText="SetPointLowLimit(F)" />
        <asp:BoundField DataField="SetPointHighLimit" HeaderText="SetPointHighLimit(F)" />
        <asp:BoundField DataField="KeypadLock" HeaderText="Keypad" />
        <asp:BoundField DataField="CommandStatus" HeaderText="Command Status" />
        <asp:BoundField DataField="ModifiedDate" HeaderText="Last Updated" />
    </Columns>
</asp:GridView>
<asp:SqlDataSource ID="SqlDataSource1" runat="server" EnableViewState="false" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT LPAD(HEX(c.NodeID), 4, '0') AS NodeID, n.NodeName, CASE WHEN @TempUnitF = 0 THEN ROUND((c.SetPointLowLimit - 32) / 1.8) ELSE c.SetPointLowLimit END AS SetPointLowLimit, CASE WHEN @TempUnitF = 0 THEN ROUND((c.SetPointHighLimit - 32) / 1.8) ELSE c.SetPointHighLimit END AS SetPointHighLimit, CASE WHEN c.KeypadLocked = 1 THEN 'Locked' ELSE 'Unlocked' END AS KeypadLock, c.CommandStatus, c.ModifiedDate FROM WPT_NodeCommandStatus c JOIN WPT_Nodes n ON n.ID = c.NodeID ORDER BY c.NodeID">
    <SelectParameters><asp:Parameter Name="TempUnitF" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>

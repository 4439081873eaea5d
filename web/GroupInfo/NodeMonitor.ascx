<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/039_part/src/GroupInfo_NodeMonitor.cs" Inherits="GroupInfo_NodeMonitor" %>
<asp:GridView ID="gvNodeMonitor" runat="server" AutoGenerateColumns="false" DataKeyNames="DiagnosticID,NodeID"
    OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand" EmptyDataText="No nodes in this selection.">
    <Columns>
        <asp:TemplateField HeaderText="Alarm">
            <ItemTemplate>
                <asp:ImageButton ID="imgbtnAlarm" runat="server" CommandName="ShowAlarm" CommandArgument='<%# Eval("NodeID") %>' />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <HeaderTemplate>
                <asp:CheckBox ID="chkAckAll" runat="server" Visible="false" Text="Ack" />
            </HeaderTemplate>
            <ItemTemplate>
                <asp:CheckBox ID="chkACK" runat="server" />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="NodeHexID" HeaderText="Node ID" />
        <asp:BoundField DataField="NodeName" HeaderText="Node Name" />
        <asp:BoundField DataField="SetTemp" HeaderText="Setpoint (°F)" />
        <asp:BoundField DataField="AmbientTemp" HeaderText="ZoneTemp (°F)" />
        <asp:BoundField DataField="CoolAbove" HeaderText="Cool Above" />
        <asp:BoundField DataField="HeatBelow" HeaderText="Heat Below" />
        <asp:BoundField DataField="LastUpdated" HeaderText="Last Updated" />
        <asp:BoundField DataField="Battery" HeaderText="Battery" />
    </Columns>
</asp:GridView>
<asp:SqlDataSource ID="WPTData" runat="server" EnableViewState="false" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>"
    ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="CALL usp_GetGridViewData(@p_NodeGroupID, @p_NodeID, @TempUnitF)" />
<asp:Button ID="btnUpdate" runat="server" Text="Save" OnClick="btnUpdate_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />

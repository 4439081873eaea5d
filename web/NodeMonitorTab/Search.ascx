<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Search.ascx.cs" Inherits="NodeMonitorTab_Search" %>
<asp:Label ID="lblSearch" runat="server" Text="Node ID (hex) or name:" />
<asp:TextBox ID="txtSearchNode" runat="server" />
<asp:Button ID="btnSearchNode" runat="server" Text="Search" OnClick="btnSearchNode_Click" />
<asp:GridView ID="gvSearchResult" runat="server" AutoGenerateColumns="false" EmptyDataText="No matching Data Found">
    <Columns>
        <asp:BoundField DataField="NodeID" HeaderText="Node ID" DataFormatString="{0:X4}" />
        <asp:BoundField DataField="NodeName" HeaderText="Node Name" />
    </Columns>
</asp:GridView>

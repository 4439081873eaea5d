<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/033_part/src/Configuration_Repeater.ascx.cs" Inherits="Configuration_Repeater" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
Node ID (hex) <asp:TextBox ID="txtNodeID" runat="server" MaxLength="4" Width="50" />
Name <asp:TextBox ID="txtNodeName" runat="server" />
Location <asp:TextBox ID="txtLocation" runat="server" />
BACnet ID <asp:TextBox ID="txtBacnetID" runat="server" Width="60" />
<asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
<asp:GridView ID="gvNodes" runat="server" AutoGenerateColumns="false" DataSourceID="sqldsNodes" DataKeyNames="NodeID"
    OnRowDataBound="gvNodes_RowDataBound" OnRowCommand="gvNodes_RowCommand" OnSelectedIndexChanged="gvNodes_SelectedIndexChanged" OnRowCreated="gvNodes_RowCreated">
    <Columns>
        <asp:CommandField ShowSelectButton="true" />
        <asp:TemplateField HeaderText="Node ID">
            <ItemTemplate><asp:Label ID="lblNodeID" runat="server" Text='<%# String.Format("{0:X4}", Eval("NodeID")) %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="NetworkID" HeaderText="Network ID" />
        <asp:BoundField DataField="NodeType" HeaderText="Type" />
        <asp:BoundField DataField="NodeName" HeaderText="Name" />
        <asp:BoundField DataField="Location" HeaderText="Location" />
        <asp:BoundField DataField="BACnetObjectID" HeaderText="BACnet ID" />
        <asp:TemplateField>
            <ItemTemplate>
                <asp:ImageButton ID="btnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="Delete"
                    CommandName="DeleteNode" CommandArgument='<%# Eval("NodeID") %>' CausesValidation="false" />
            </ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:SqlDataSource ID="sqldsNodes" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT ID AS NodeID, NetworkID, CASE WHEN IsDeadband = 1 THEN 'DB' ELSE 'WPT' END AS NodeType, NodeName, Location, BACnetObjectID FROM WPT_Nodes ORDER BY ID" />

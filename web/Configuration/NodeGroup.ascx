<%@ Control Language="C#" AutoEventWireup="true" Inherits="Configuration_NodeGroup" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<asp:Label ID="Label1" runat="server" Text="Node Group" Font-Bold="true" /><br />
<asp:HiddenField ID="hdnNodeGroupID" runat="server" />
<asp:Label ID="lblNodeGroupName" runat="server" Text="Group Name" /> <asp:TextBox ID="txtGroupName" runat="server" />
<asp:Label ID="lblDescription" runat="server" Text="Description" /> <asp:TextBox ID="txtDescription" runat="server" /><br />
<table><tr>
<td><asp:Label ID="Label3" runat="server" Text="Available Nodes" /><br />
<asp:ListBox ID="lstAvailableNodes" runat="server" SelectionMode="Multiple" DataSourceID="SqlDataSource1" DataTextField="NodeName" DataValueField="ID" Rows="8" /></td>
<td><asp:ImageButton ID="imgbtnSelect" runat="server" ImageUrl="~/Images/select.gif" AlternateText="&gt;&gt;" OnClick="imgbtnSelect_Click" /><br />
<asp:ImageButton ID="imgbtnUnselect" runat="server" ImageUrl="~/Images/unselect.gif" AlternateText="&lt;&lt;" OnClick="imgbtnUnselect_Click" /></td>
<td><asp:Label ID="Label4" runat="server" Text="Selected Nodes" /><br />
<asp:ListBox ID="lstSelectedNodes" runat="server" SelectionMode="Multiple" DataSourceID="sqlDSSelectedNodes" DataTextField="NodeName" DataValueField="ID" Rows="8" /></td>
</tr></table>
<asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
<asp:GridView ID="gvNodeGroup" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource2" DataKeyNames="Node Group ID"
    OnSelectedIndexChanged="gvNodeGroup_OnSelectedIndexChanged" OnRowDataBound="gvNodes_RowDataBound" OnRowCommand="gvNodes_RowCommand">
    <Columns>
        <asp:CommandField ShowSelectButton="true" />
        <asp:TemplateField>
            <ItemTemplate>
                <asp:ImageButton ID="btnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="Delete"
                    CommandName="DeleteNode" CommandArgument='<%# Eval("Node Group ID") %>' CausesValidation="false" />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="NodeGroupName" HeaderText="Group Name" />
        <asp:BoundField DataField="Remarks" HeaderText="Description" />
    </Columns>
</asp:GridView>
<asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT ID AS [Node Group ID], NodeGroupName, Remarks FROM WPT_NodeGroup ORDER BY ID" />
<asp:SqlDataSource ID="sqlDSSelectedNodes" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT ID, NodeName FROM WPT_Nodes WHERE 1 = 0" />
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT ID, NodeName FROM WPT_Nodes WHERE ID NOT IN (SELECT NodeID FROM WPT_NodeGroupDetails) ORDER BY ID" />

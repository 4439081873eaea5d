<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CommandSettings.ascx.cs" Inherits="Commands_CommandSettings" %>
<table id="tblCommandSettings" runat="server" class="commandSettings" border="1" cellpadding="4">
    <tr>
        <td><asp:RadioButton ID="rbtnNode" runat="server" GroupName="CommandMode" Text="Node" Checked="true" AutoPostBack="true" />
            <asp:DropDownList ID="ddlNode" runat="server" DataSourceID="sqldsNodes" DataTextField="NodeText" DataValueField="ID" /></td>
        <td><asp:RadioButton ID="rbtnNodeGroup" runat="server" GroupName="CommandMode" Text="Node Group" AutoPostBack="true" />
            <asp:DropDownList ID="ddlNodeGroup" runat="server" DataSourceID="sqldsNodeGroups" DataTextField="NodeGroupName" DataValueField="NodeGroupID" /></td>
        <td><asp:Button ID="btnGo" runat="server" Text="Go" OnClick="btnGo_Click" CausesValidation="false" /></td>
    </tr>
</table>
<asp:SqlDataSource ID="sqldsNodes" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT ID, CONCAT(NodeName, ' - (', LPAD(HEX(ID), 4, '0'), ')') AS NodeText FROM WPT_Nodes ORDER BY ID" />
<asp:SqlDataSource ID="sqldsNodeGroups" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT ID AS NodeGroupID, NodeGroupName FROM WPT_NodeGroup ORDER BY ID" />

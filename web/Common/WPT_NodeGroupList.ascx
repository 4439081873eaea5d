<%@ Control Language="C#" AutoEventWireup="true" Inherits="Common_WPT_NodeGroupList" %>
<asp:DropDownList ID="ddlNodeGroup" runat="server" DataSourceID="SqlDataSource1" DataTextField="NodeGroupName" DataValueField="NodeGroupID"
    OnSelectedIndexChanged="ddlNodeGroup_SelectedIndexChanged" />
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT ID AS NodeGroupID, NodeGroupName FROM WPT_NodeGroup ORDER BY ID" />

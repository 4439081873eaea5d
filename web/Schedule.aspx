<%@ Page Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeBehind="Schedule.aspx.cs" Inherits="Schedule" Title="WPT - Schedule" %>
<%@ Register Src="~/NodeMonitorTab/SetPointSettings.ascx" TagName="SetPointSettings" TagPrefix="wpt" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    Node Group
    <asp:DropDownList ID="ddlNodeGroup" runat="server" DataSourceID="sqldsNodeGroups" DataTextField="NodeGroupName" DataValueField="NodeGroupID"
        AutoPostBack="true" OnSelectedIndexChanged="Selection_Changed" />
    Profile
    <asp:DropDownList ID="ddlProfileType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Selection_Changed">
        <asp:ListItem Value="1" Text="Weekday" />
        <asp:ListItem Value="2" Text="Weekend" />
    </asp:DropDownList>
    <wpt:SetPointSettings ID="SetPointSettings1" runat="server" />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
    <uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
    <asp:SqlDataSource ID="sqldsNodeGroups" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>"
        ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
        SelectCommand="SELECT ID AS NodeGroupID, NodeGroupName FROM WPT_NodeGroup ORDER BY ID" />
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" Inherits="ConfigHome" Title="WPT - Setup" %>
<%@ Register Src="~/Configuration/hub.ascx" TagName="Hub" TagPrefix="uc" %>
<%@ Register Src="~/Configuration/repeater.ascx" TagName="Repeater" TagPrefix="uc" %>
<%@ Register Src="~/Configuration/Configuration_Repeater.ascx" TagName="Node" TagPrefix="uc" %>
<%@ Register Src="~/Configuration/NodeGroup.ascx" TagName="NodeGroup" TagPrefix="uc" %>
<%@ Register Src="~/Report/wpt_rptnetworkdetails.ascx" TagName="NetworkDetails" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="Panel1" runat="server">
        <asp:Menu ID="Menu3" runat="server" Orientation="Horizontal" OnMenuItemClick="Menu3_MenuItemClick">
            <Items>
                <asp:MenuItem Text="Hub" Value="0" />
                <asp:MenuItem Text="Repeaters" Value="1" />
                <asp:MenuItem Text="Nodes" Value="2" />
                <asp:MenuItem Text="Node Groups" Value="3" />
                <asp:MenuItem Text="Network Details" Value="4" />
            </Items>
        </asp:Menu>
        <asp:MultiView ID="MultiView1" runat="server">
            <asp:View ID="Tab1" runat="server"><uc:Hub ID="Hub1" runat="server" /></asp:View>
            <asp:View ID="Tab2" runat="server"><uc:Repeater ID="Repeater1" runat="server" /></asp:View>
            <asp:View ID="Tab3" runat="server"><uc:Node ID="Node1" runat="server" /></asp:View>
            <asp:View ID="NodeGroup" runat="server"><uc:NodeGroup ID="NodeGroup1" runat="server" /></asp:View>
            <asp:View ID="Tab5" runat="server"><uc:NetworkDetails ID="WPT_RptNetworkDetails1" runat="server" /></asp:View>
        </asp:MultiView>
    </asp:Panel>
</asp:Content>

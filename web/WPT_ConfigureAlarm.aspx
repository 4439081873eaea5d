<%@ Page Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeBehind="~/015_part/src/WPT_ConfigureAlarm.aspx.cs" Inherits="WPT_ConfigureAlarm" Title="WPT - Configure Alarm" %>
<%@ Register Src="~/GroupInfo/alarms.ascx" TagName="Alarms" TagPrefix="uc" %>
<%@ Register Src="~/SetUpTab/NetworkSettings.ascx" TagName="NetworkSettings" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Menu ID="menuAlarm" runat="server" Orientation="Horizontal" OnMenuItemClick="menuAlarm_MenuItemClick">
        <Items>
            <asp:MenuItem Text="Alarm Groups" Value="0" />
            <asp:MenuItem Text="Alarm Limits" Value="1" />
        </Items>
    </asp:Menu>
    <asp:MultiView ID="MultiView1" runat="server">
        <asp:View ID="AlarmGroups" runat="server"><uc:Alarms ID="Alarms1" runat="server" /></asp:View>
        <asp:View ID="AlarmLimits" runat="server"><uc:NetworkSettings ID="NetworkSettings1" runat="server" /></asp:View>
    </asp:MultiView>
</asp:Content>

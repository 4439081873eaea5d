<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/019_part/src/WPT_Archive.ascx.cs" Inherits="WPT_Archive" %>
<%@ Register Src="~/commands/ArchiveDatabase.ascx" TagName="ArchiveDatabase" TagPrefix="wpt" %>
<asp:Menu ID="Menu3" runat="server" Orientation="Horizontal" OnMenuItemClick="Menu3_MenuItemClick">
    <Items>
        <asp:MenuItem Text="Archive Database" Value="0" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiView1" runat="server">
    <asp:View ID="ArchiveView" runat="server">
        <wpt:ArchiveDatabase ID="ArchiveDatabase1" runat="server" />
    </asp:View>
</asp:MultiView>

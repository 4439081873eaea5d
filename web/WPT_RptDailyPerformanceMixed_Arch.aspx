<%@ Page Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" Title="WPT - Archive Daily Performance" %>
<%@ Register Src="~/Report/WPT_RptDailyPerformanceMixed_Arch.ascx" TagName="ArchiveDaily" TagPrefix="wpt" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <wpt:ArchiveDaily ID="WPT_RptDailyPerformanceMixed_Arch1" runat="server" />
</asp:Content>

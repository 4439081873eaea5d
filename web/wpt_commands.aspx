<%@ Page Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeBehind="wpt_commands.aspx.cs" Inherits="WPTCommands" Title="WPT Commands" %>
<%@ Reference Control="~/commands/keypadlock.ascx" %>
<%@ Reference Control="~/commands/setpointlimits.ascx" %>
<%@ Reference Control="~/commands/autocalibration.ascx" %>
<%@ Reference Control="~/commands/wpt_archive.ascx" %>
<%@ Reference Control="~/forms/utilities/nodebatterytimestamp.ascx" %>
<%@ Reference Control="~/forms/utilities/wpt_RptCmdDetails.ascx" %>
<%@ Reference Control="~/commands/IxteDorSettings.ascx" %>
<%@ Reference Control="~/commands/rawdataquery.ascx" %>
<%@ Reference Control="~/commands/nodestatus.ascx" %>

<%@ Register Src="~/commands/keypadlock.ascx" TagName="keypadlock" TagPrefix="wpt" %>
<%@ Register Src="~/commands/setpointlimits.ascx" TagName="setpointlimits" TagPrefix="wpt" %>
<%@ Register Src="~/commands/autocalibration.ascx" TagName="autocalibration" TagPrefix="wpt" %>
<%@ Register Src="~/commands/wpt_archive.ascx" TagName="wpt_archive" TagPrefix="wpt" %>
<%@ Register Src="~/forms/utilities/nodebatterytimestamp.ascx" TagName="nbt" TagPrefix="wpt" %>
<%@ Register Src="~/forms/utilities/wpt_RptCmdDetails.ascx" TagName="rcd" TagPrefix="wpt" %>
<%@ Register Src="~/commands/IxteDorSettings.ascx" TagName="pga" TagPrefix="wpt" %>
<%@ Register Src="~/commands/rawdataquery.ascx" TagName="rawdataquery" TagPrefix="wpt" %>
<%@ Register Src="~/commands/nodestatus.ascx" TagName="nodestatus" TagPrefix="wpt" %>
<%@ Register Src="~/Report/WPT_RptDailyPerformanceMixed_Arch.ascx" TagName="archivedaily" TagPrefix="wpt" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
        <center>
        <p>TELNENOR&#174; COMMAND CENTER</p>
    </center>
    
    <asp:Menu ID="menuCommand" runat="server" BackColor="#e3eaeb" DynamicHorizontalOffset="2"
            Font-Names="Verdana" Font-Size="0.8em" ForeColor="#666666" Height="22px" 
            Orientation="Horizontal" StaticSubMenuIndent="10px" 
            OnMenuItemClick="menuCommand_MenuItemClick" TabIndex="20" Width="125px">
        <StaticSelectedStyle BackColor="#1C5E55" />
        <StaticMenuItemStyle HorizontalPadding="1px" VerticalPadding="0px" />
        <Items>
            <asp:MenuItem Text="Node Analog Params" Value="0" Selected="True"></asp:MenuItem>
            <asp:MenuItem Text="SetPoint Limits" Value="1"></asp:MenuItem>
            <asp:MenuItem Text="Auto Calibration" Value="2"></asp:MenuItem>
            <asp:MenuItem Text="WPT Database Archive Minute" Value="3"></asp:MenuItem>
            <asp:MenuItem Text="WPT Database Archive Daily" Value="4"></asp:MenuItem>
            <asp:MenuItem Text="Node Cmd. Timestamps" Value="5"></asp:MenuItem>
            <asp:MenuItem Text="Site Reports Details" Value="6"></asp:MenuItem>
            <asp:MenuItem Text="Power Generation and Elect. Params" Value="7"></asp:MenuItem>
            <asp:MenuItem Text="Raw Data Query" Value="8"></asp:MenuItem>
            <asp:MenuItem Text="Node Status" Value="9"></asp:MenuItem>
        </Items>
        </asp:Menu>
    
    <asp:MultiView ID="MultiView1" runat="server">
        <asp:View ID="View1" runat="server">

            <wpt:KeypadLock ID="KeypadLock1" runat="server" />

        </asp:View>
        <asp:View ID="View3" runat="server">
        
            <wpt:setpointlimits ID="SetpointLimits1" runat="server" />
        
        </asp:View>
        <asp:View ID="View4" runat="server">
            &nbsp;
            <wpt:autocalibration id="AutoCalibration1" runat="server">
            </wpt:autocalibration>
        &nbsp; &nbsp;<br />
        </asp:View>
        <asp:View ID="View5" runat="server">
            <wpt:wpt_archive id="Archive" runat="server">
            </wpt:wpt_archive>
        </asp:View>
        <asp:View ID="View10" runat="server">
            <wpt:archivedaily ID="ArchiveDaily1" runat="server" />
        </asp:View>
        <asp:View ID="View7" runat="server">
        &nbsp;
            <wpt:nbt ID="NodeBatteryTimestamp1" runat="server" />
        &nbsp;
        </asp:View>
        <asp:View ID="View2" runat="server">
        <wpt:rcd ID="WPT_RptCmdDetails1" runat="server" />
        </asp:View>
        <asp:View ID="View6" runat="server">
        <wpt:pga ID="IxteDorSettings1" runat="server" />
        </asp:View>
        <asp:View ID="View8" runat="server">
            <wpt:rawdataquery ID="RawDataQuery1" runat="server" />
        </asp:View>
        <asp:View ID="View9" runat="server">
        <wpt:nodestatus ID="NodeStatus" runat="server" />
        </asp:View>
    </asp:MultiView>
        <asp:Panel ID="Panel1" runat="server" BorderColor="#999999" BorderStyle="Ridge" BorderWidth="1px">
        </asp:Panel>
    
</asp:Content>

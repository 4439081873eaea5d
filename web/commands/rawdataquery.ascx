<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/020_part/src/RawDataQuery.ascx.cs" Inherits="Commands_RawDataQuery" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
Nodes (hex, comma separated)
<asp:DropDownList ID="ddlNodeGroup" runat="server" DataSourceID="sqldsNodeLists" DataTextField="NodeList" DataValueField="NodeGroupID"
    AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlNodeGroup_SelectedIndexChanged">
    <asp:ListItem Text="Select a node group" Value="0" />
</asp:DropDownList>
<asp:ImageButton ID="imgbtnSelect" runat="server" ImageUrl="~/Images/select.gif" AlternateText="Add" OnClick="imgbtnSelect_Click" />
<asp:TextBox ID="txtNodeIDs" runat="server" Width="250" /><br />
From <asp:TextBox ID="txtStartDate" runat="server" Width="90" />
<asp:DropDownList ID="StartTime_DropDownList" runat="server">
    <asp:ListItem>12:00 AM</asp:ListItem>
    <asp:ListItem>1:00 AM</asp:ListItem>
    <asp:ListItem>2:00 AM</asp:ListItem>
    <asp:ListItem>3:00 AM</asp:ListItem>
    <asp:ListItem>4:00 AM</asp:ListItem>
    <asp:ListItem>5:00 AM</asp:ListItem>
    <asp:ListItem>6:00 AM</asp:ListItem>
    <asp:ListItem>7:00 AM</asp:ListItem>
    <asp:ListItem>8:00 AM</asp:ListItem>
    <asp:ListItem>9:00 AM</asp:ListItem>
    <asp:ListItem>10:00 AM</asp:ListItem>
    <asp:ListItem>11:00 AM</asp:ListItem>
    <asp:ListItem>12:00 PM</asp:ListItem>
    <asp:ListItem>1:00 PM</asp:ListItem>
    <asp:ListItem>2:00 PM</asp:ListItem>
    <asp:ListItem>3:00 PM</asp:ListItem>
    <asp:ListItem>4:00 PM</asp:ListItem>
    <asp:ListItem>5:00 PM</asp:ListItem>
    <asp:ListItem>6:00 PM</asp:ListItem>
    <asp:ListItem>7:00 PM</asp:ListItem>
    <asp:ListItem>8:00 PM</asp:ListItem>
    <asp:ListItem>9:00 PM</asp:ListItem>
    <asp:ListItem>10:00 PM</asp:ListItem>
    <asp:ListItem>11:00 PM</asp:ListItem>
</asp:DropDownList>
To <asp:TextBox ID="txtEndDate" runat="server" Width="90" />
<asp:DropDownList ID="EndTime_DropDownList" runat="server">
    <asp:ListItem>12:00 AM</asp:ListItem>
    <asp:ListItem>1:00 AM</asp:ListItem>
    <asp:ListItem>2:00 AM</asp:ListItem>
    <asp:ListItem>3:00 AM</asp:ListItem>
    <asp:ListItem>4:00 AM</asp:ListItem>
    <asp:ListItem>5:00 AM</asp:ListItem>
    <asp:ListItem>6:00 AM</asp:ListItem>
    <asp:ListItem>7:00 AM</asp:ListItem>
    <asp:ListItem>8:00 AM</asp:ListItem>
    <asp:ListItem>9:00 AM</asp:ListItem>
    <asp:ListItem>10:00 AM</asp:ListItem>
    <asp:ListItem>11:00 AM</asp:ListItem>
    <asp:ListItem>12:00 PM</asp:ListItem>
    <asp:ListItem>1:00 PM</asp:ListItem>
    <asp:ListItem>2:00 PM</asp:ListItem>
    <asp:ListItem>3:00 PM</asp:ListItem>
    <asp:ListItem>4:00 PM</asp:ListItem>
    <asp:ListItem>5:00 PM</asp:ListItem>
    <asp:ListItem>6:00 PM</asp:ListItem>
    <asp:ListItem>7:00 PM</asp:ListItem>
    <asp:ListItem>8:00 PM</asp:ListItem>
    <asp:ListItem>9:00 PM</asp:ListItem>
    <asp:ListItem>10:00 PM</asp:ListItem>
    <asp:ListItem>11:00 PM</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="btnGetRawData" runat="server" Text="Get" OnClick="btnGetRawData_Click" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
<asp:SqlDataSource ID="sqldsNodeLists" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT d.NodeGroupID, GROUP_CONCAT(LPAD(HEX(d.NodeID), 4, '0') ORDER BY d.NodeID SEPARATOR ',') AS NodeList FROM WPT_NodeGroupDetails d GROUP BY d.NodeGroupID ORDER BY d.NodeGroupID" />

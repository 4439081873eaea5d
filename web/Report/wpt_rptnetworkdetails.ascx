<%@ Control Language="C#" AutoEventWireup="true" Inherits="WPT_RptNetworkDetails" %>
<asp:Label ID="Label1" runat="server" Text="Temperature display" />
<asp:DropDownList ID="TempDisplay_DropDownList" runat="server">
    <asp:ListItem Value="°F">°F</asp:ListItem>
    <asp:ListItem Value="°C">°C</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="Button1" runat="server" Text="Update" OnClick="Update_Button_Click" CausesValidation="false" /><br />
<asp:Label ID="Label2" runat="server" Text="BACnet virtual network ID (1-255)" />
<asp:TextBox ID="tbVID" runat="server" MaxLength="3" Width="50" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderVID" runat="server" TargetControlID="tbVID" FilterType="Numbers" />
<asp:Button ID="BACnet_Update_Button" runat="server" Text="Update" OnClick="BACnet_Update_Button_Click" ValidationGroup="BACnet" />
<asp:RangeValidator ID="RangeValidatorVID" runat="server" ControlToValidate="tbVID" Type="Integer" MinimumValue="1" MaximumValue="255"
    ErrorMessage="The ID should be between 1 and 255." ValidationGroup="BACnet" />
<asp:RequiredFieldValidator ID="RequiredFieldValidatorVID" runat="server" ControlToValidate="tbVID" ErrorMessage="The ID is required." ValidationGroup="BACnet" />
<h4>Hub</h4>
<asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="true" />
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT LPAD(HEX(ID), 1, '0') AS [Network ID], Location FROM WPT_Hub" />
<h4>Repeaters</h4>
<asp:GridView ID="GridView2" runat="server" DataSourceID="SqlDataSource2" AutoGenerateColumns="true" />
<asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT LPAD(HEX(ID), 2, '0') AS [Repeater ID], Location FROM WPT_Repeaters ORDER BY ID" />
<h4>Nodes</h4>
<asp:GridView ID="GridView3" runat="server" DataSourceID="SqlDataSource3" AutoGenerateColumns="true" />
<asp:SqlDataSource ID="SqlDataSource3" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT LPAD(HEX(ID), 4, '0') AS [Node ID], NodeName AS Name, Location, BACnetObjectID AS [BACnet ID] FROM WPT_Nodes ORDER BY ID" />

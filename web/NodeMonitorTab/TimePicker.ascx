<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/011_part/src/timepicker.ascx.cs" Inherits="NodeMonitorTab_TimePicker" %>
<asp:DropDownList ID="ddlHour" runat="server">
    <asp:ListItem>1</asp:ListItem>
    <asp:ListItem>2</asp:ListItem>
    <asp:ListItem>3</asp:ListItem>
    <asp:ListItem>4</asp:ListItem>
    <asp:ListItem>5</asp:ListItem>
    <asp:ListItem>6</asp:ListItem>
    <asp:ListItem>7</asp:ListItem>
    <asp:ListItem>8</asp:ListItem>
    <asp:ListItem>9</asp:ListItem>
    <asp:ListItem>10</asp:ListItem>
    <asp:ListItem>11</asp:ListItem>
    <asp:ListItem>12</asp:ListItem>
</asp:DropDownList>:<asp:DropDownList ID="ddlMinute" runat="server">
    <asp:ListItem>00</asp:ListItem>
    <asp:ListItem>15</asp:ListItem>
    <asp:ListItem>30</asp:ListItem>
    <asp:ListItem>45</asp:ListItem>
</asp:DropDownList>
<asp:DropDownList ID="ddlAMPM" runat="server">
    <asp:ListItem>AM</asp:ListItem>
    <asp:ListItem>PM</asp:ListItem>
</asp:DropDownList>

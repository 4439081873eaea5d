<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/035_part/src/repeater.ascx.cs" Inherits="Configuration_Node" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
Repeater ID (hex) <asp:TextBox ID="txtRepeaterID" runat="server" MaxLength="2" Width="40" />
Location <asp:TextBox ID="txtLocation" runat="server" />
<asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
<asp:GridView ID="gvRepeater" runat="server" AutoGenerateColumns="false" DataSourceID="sqldsRepeaters" DataKeyNames="RepeaterID,RepeaterType"
    OnSelectedIndexChanged="gvRepeater_SelectedIndexChanged" OnRowDataBound="gvRepeater_RowDataBound" OnRowCommand="gvRepeater_RowCommand">
    <Columns>
        <asp:CommandField ShowSelectButton="true" />
        <asp:TemplateField HeaderText="Repeater ID">
            <ItemTemplate><asp:Label ID="lblRepeaterID" runat="server" Text='<%# String.Format("{0:X2}", Eval("RepeaterID")) %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Type">
            <ItemTemplate><%# getRepeaterType(Eval("RepeaterType").ToString()) %></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:ImageButton ID="btnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="Delete"
                    CommandName="DeleteRepeater" CommandArgument='<%# Eval("RepeaterID") %>' CausesValidation="false" />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="Location" HeaderText="Location" />
    </Columns>
</asp:GridView>
<asp:SqlDataSource ID="sqldsRepeaters" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT ID AS RepeaterID, RepeaterType, Location FROM WPT_Repeaters ORDER BY ID" />

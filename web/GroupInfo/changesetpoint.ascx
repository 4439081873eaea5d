<%@ Control Language="C#" AutoEventWireup="true" Inherits="GroupInfo_ChangeSetPoint" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<asp:Panel ID="WPT_ONLY_Panel" runat="server">
    <asp:Panel ID="panelNode0" runat="server">
        <asp:Label ID="lblGroupName" runat="server" Text="Node Name" />: <asp:Label ID="lblGroupValue" runat="server" /><br />
        <asp:Label ID="lblSetPointTemp0" runat="server" Text="Current Setpoint (°F)" />: <asp:Label ID="lblSetPoint" runat="server" /><br />
        <asp:Label ID="lblSetPointTemp1" runat="server" Text="Current Zone Temp. (°F)" />: <asp:Label ID="lblZoneTemp" runat="server" /><br />
        <asp:RadioButton ID="rbtnFixedOption" runat="server" GroupName="SetpointOption" Text="Fixed" Checked="true" AutoPostBack="true" OnCheckedChanged="rbtnFixedOption_CheckedChanged" />
        <asp:RadioButton ID="rbtnDeltaOption" runat="server" GroupName="SetpointOption" Text="Delta" AutoPostBack="true" OnCheckedChanged="rbtnDeltaOption_CheckedChanged" />
    </asp:Panel>
    <asp:Label ID="lblSetPointTemp" runat="server" Text="Setpoint Temperature (°F)" />
    <asp:TextBox ID="txtSetPointTemp" runat="server" Width="50" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtSetPointTemp" ErrorMessage="*" ValidationGroup="WPT" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender6" runat="server" TargetControlID="txtSetPointTemp" FilterType="Numbers" />
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" ValidationGroup="WPT" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Panel>
<asp:Panel ID="DB_ONLY_Panel" runat="server">
    <asp:Label ID="DB_ONLY_Name_Label" runat="server" Text="Node Name" />: <asp:Label ID="DB_Group_Value_Label" runat="server" /><br />
    <asp:Label ID="DB_ONLY_CurrentCoolAbove0_Label" runat="server" Text="Current Cool Above (°F)" />: <asp:Label ID="CurrentCoolAbove_Label" runat="server" /><br />
    <asp:Label ID="DB_ONLY_CurrentHeatBelow0_Label" runat="server" Text="Current Heat Below (°F)" />: <asp:Label ID="CurrentHeatBelow_Label" runat="server" /><br />
    <asp:Label ID="DB_ONLY_CurrentZoneTemp0_Label" runat="server" Text="Current Zone Temp. (°F)" />: <asp:Label ID="CurrentZone_Label" runat="server" /><br />
    <asp:RadioButton ID="RadioButton1" runat="server" Text="Fixed" Checked="true" Enabled="false" />
    <asp:Panel ID="panel3" runat="server">
        <asp:Label ID="DB_ONLY_CoolAbove_Label" runat="server" Text="Cool Above (°F)" />
        <asp:TextBox ID="DB_ONLY_COOL_ABOVE_TextBox" runat="server" Width="50" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="DB_ONLY_COOL_ABOVE_TextBox" ErrorMessage="*" ValidationGroup="DB" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="DB_ONLY_COOL_ABOVE_TextBox" FilterType="Numbers" />
        <asp:Image ID="imgUp1_Image" runat="server" ImageUrl="~/Images/up.gif" AlternateText="Up" />
        <asp:Image ID="imgDn1_Image" runat="server" ImageUrl="~/Images/down.gif" AlternateText="Down" />
        <ajaxToolkit:NumericUpDownExtender ID="DB_ONLY_UPDN1_NumericUpDownExtender" runat="server" TargetControlID="DB_ONLY_COOL_ABOVE_TextBox"
            TargetButtonUpID="imgUp1_Image" TargetButtonDownID="imgDn1_Image" Minimum="0" Maximum="85" /><br />
        <asp:Label ID="DB_ONLY_HeatBelow_Label" runat="server" Text="Heat Below(°F)" />
        <asp:TextBox ID="DB_ONLY_HEAT_BELOW_TextBox" runat="server" Width="50" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="DB_ONLY_HEAT_BELOW_TextBox" ErrorMessage="*" ValidationGroup="DB" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender4" runat="server" TargetControlID="DB_ONLY_HEAT_BELOW_TextBox" FilterType="Numbers" />
        <asp:Image ID="imgUp2_Image" runat="server" ImageUrl="~/Images/up.gif" AlternateText="Up" />
        <asp:Image ID="imgDn2_Image" runat="server" ImageUrl="~/Images/down.gif" AlternateText="Down" />
        <ajaxToolkit:NumericUpDownExtender ID="DB_ONLY_UPDN2_NumericUpDownExtender" runat="server" TargetControlID="DB_ONLY_HEAT_BELOW_TextBox"
            TargetButtonUpID="imgUp2_Image" TargetButtonDownID="imgDn2_Image" Minimum="0" Maximum="85" />
    </asp:Panel>
    <asp:Button ID="Button1" runat="server" Text="Update" OnClick="btnUpdate_DB_ONLY_Click" ValidationGroup="DB" />
    <asp:HiddenField ID="hdnFld1" runat="server" />
    <asp:HiddenField ID="SpanViolation_hdnFld" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Panel>
<asp:Panel ID="DB_WPT_Group_Panel" runat="server">
    <asp:Label ID="Label12" runat="server" Text="WPT nodes" Font-Bold="true" /><br />
    <asp:Label ID="DB_WPT_Name1_Label" runat="server" Text="Group Name" />: <asp:Label ID="DB_WPT_Group1_Value_Label" runat="server" /><br />
    <asp:RadioButton ID="rbtnSpecificOption_DB_WPT" runat="server" GroupName="HybridOption" Text="Specific" Checked="true" AutoPostBack="true" OnCheckedChanged="rbtnSpecificOption_DB_WPT_CheckedChanged" />
    <asp:RadioButton ID="rbtnDeltaOption_DB_WPT" runat="server" GroupName="HybridOption" Text="Delta" AutoPostBack="true" OnCheckedChanged="rbtnDeltaOption_DB_WPT_CheckedChanged" />
    <asp:Panel ID="panel2" runat="server">
        <asp:Label ID="WPT_DB_SetPointTemp_Label" runat="server" Text="Setpoint Temperature (°F)" />
        <asp:TextBox ID="WPT_DB_GROUP_SetPointTemp_TextBox" runat="server" Width="50" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="WPT_DB_GROUP_SetPointTemp_TextBox" ErrorMessage="*" ValidationGroup="HYBRID" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender5" runat="server" TargetControlID="WPT_DB_GROUP_SetPointTemp_TextBox" FilterType="Numbers" />
    </asp:Panel>
    <asp:Panel ID="WPT_DB_Group_Panel1" runat="server">
        <asp:Label ID="Label2" runat="server" Text="Deadband nodes" Font-Bold="true" /><br />
        <asp:Label ID="DB_WPT_Name2_Label" runat="server" Text="Group Name" />: <asp:Label ID="DB_WPT_Group2_Value_Label" runat="server" /><br />
        <asp:RadioButton ID="RadioButton2" runat="server" Text="Fixed" Checked="true" Enabled="false" />
        <asp:Panel ID="panel7" runat="server">
            <asp:Label ID="WPT_DB_GROUP_CoolAbove_Label" runat="server" Text="Cool Above (°F)" />
            <asp:TextBox ID="WPT_DB_GROUP_Cool_Above_TextBox" runat="server" Width="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="WPT_DB_GROUP_Cool_Above_TextBox" ErrorMessage="*" ValidationGroup="HYBRID" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="WPT_DB_GROUP_Cool_Above_TextBox" FilterType="Numbers" />
            <asp:Label ID="WPT_DB_GROUP_HeatBelow_Label" runat="server" Text="Heat Below (°F)" />
            <asp:TextBox ID="WPT_DB_GROUP_Heat_Below_TextBox" runat="server" Width="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="WPT_DB_GROUP_Heat_Below_TextBox" ErrorMessage="*" ValidationGroup="HYBRID" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender3" runat="server" TargetControlID="WPT_DB_GROUP_Heat_Below_TextBox" FilterType="Numbers" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="WPT_DB_Group_Panel2" runat="server">
        <asp:Button ID="Button7" runat="server" Text="Update" OnClick="btnUpdate_DB_WPT_Click" ValidationGroup="HYBRID" />
        <asp:Button ID="Button8" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
    </asp:Panel>
</asp:Panel>
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
<asp:Panel ID="Panel5" runat="server">
    <asp:Label ID="Setpoint_span" runat="server" />
</asp:Panel>
<asp:Button ID="Confirm_Button" runat="server" Text="Confirm" OnClick="btnConfirm_Click" CausesValidation="false" style="display:none" />

<%@ Page Title="Change Password" Language="C#" MasterPageFile="~/Site.Master" Inherits="MvcEmule.Account.ChangePassword" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Change Password</h2>
    <asp:ChangePassword ID="ChangeUserPassword" runat="server" EnableViewState="false" SuccessPageUrl="ChangePasswordSuccess.aspx"
        ContinueDestinationPageUrl="ChangePasswordSuccess.aspx" />
</asp:Content>

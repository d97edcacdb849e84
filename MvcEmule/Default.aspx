<%@ Page Title="Home" Language="C#" MasterPageFile="~/Site.Master" Inherits="MvcEmule._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Welcome to MvcEmule</h2>
    <p>Pages answered by MvcEmuleHandler, not by Web Forms:
        <a href="Home/Index">Home/Index</a> and <a href="Home/Hello/World">Home/Hello/World</a>.</p>
</asp:Content>

<%@ Page Title="About" Language="C#" MasterPageFile="~/Site.Master" Inherits="MvcEmule.About" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>About</h2>
    <p>A Web Forms site whose MvcEmuleHandler maps /{controller}/{action}/{param} onto a controller's method.</p>
</asp:Content>

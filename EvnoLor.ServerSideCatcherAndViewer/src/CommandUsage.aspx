<%@ Page Language="C#" MasterPageFile="~/Site1.Master" Inherits="EvnoLor.ServerSideCatcherAndViewer.CommandUsage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:GridView ID="GridView1" runat="server" />
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/Site1.Master" Inherits="EvnoLor.ServerSideCatcherAndViewer.DialogCodeEnumeration" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="30" Columns="80" />
</asp:Content>

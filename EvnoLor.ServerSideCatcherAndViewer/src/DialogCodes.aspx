<%@ Page Language="C#" MasterPageFile="~/Site1.Master" Inherits="EvnoLor.ServerSideCatcherAndViewer.DialogCodes" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:GridView ID="GridView1" runat="server" DataSourceID="LinqDataSource1" DataKeyNames="ID" AutoGenerateEditButton="True" OnRowUpdating="GridView1_RowUpdating" />
<asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="EvnoLor.ServerSideCatcherAndViewer.DataClasses1DataContext" TableName="DialogBoxCodes" />
<asp:Button ID="btnNewDialog" runat="server" Text="New" OnClick="btnNewDialog_Click" />
<asp:Button ID="btnGenerateCSEnumeration" runat="server" Text="Generate C# enumeration" OnClick="btnGenerateCSEnumeration_Click" />
</asp:Content>

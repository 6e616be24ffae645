<%@ Page Language="C#" MasterPageFile="~/Site1.Master" Inherits="EvnoLor.ServerSideCatcherAndViewer.HelpUsage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
Help accesses from <asp:TextBox ID="txtStartingMonthsAgo" runat="server" Text="0" /> months ago
running back <asp:TextBox ID="txtRunningBackForMonths" runat="server" Text="1" /> months
<asp:Button ID="Button1" runat="server" Text="Show" OnClick="Button1_Click" />
<h3>All users</h3>
<asp:GridView ID="GridView1" runat="server" AllowSorting="True" OnSorting="GridView1_Sorting" />
<h3>Users installed within the last <asp:TextBox ID="txtUserMaxExperience" runat="server" Text="3" /> months</h3>
<asp:GridView ID="GridView2" runat="server" />
<h3>Users installed more than <asp:TextBox ID="txtUserMinExperience" runat="server" Text="12" /> months ago</h3>
<asp:GridView ID="GridView3" runat="server" />
</asp:Content>

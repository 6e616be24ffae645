<%@ Page Language="C#" Inherits="EvnoLor.ServerSideCatcherAndViewer.CatchIncomingClientLogs" %>
<html><body><form id="form1" runat="server"></form></body></html>

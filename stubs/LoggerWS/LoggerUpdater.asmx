<%-- Stand-in for the back-end LoggerUpdater web service. --%>
<%@ WebService Language="C#" Class="LoggerWS.LoggerUpdater, LoggerWS" %>

<%-- Stand-in for the back-end Funciones web service. --%>
<%@ WebService Language="C#" Class="LoggerWS.Funciones, LoggerWS" %>

<%-- Stand-in for the back-end Logger web service. --%>
<%@ WebService Language="C#" Class="LoggerWS.Logger, LoggerWS" %>

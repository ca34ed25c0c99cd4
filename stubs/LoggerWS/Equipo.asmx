<%-- Stand-in for the back-end Equipo web service. --%>
<%@ WebService Language="C#" Class="LoggerWS.Equipo, LoggerWS" %>

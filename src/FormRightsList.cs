namespace ra.port.eGatewayLib
{
}

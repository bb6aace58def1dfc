// Connects to the device named on the command line, logs in as admin, prints what came back,
// then logs out and disconnects.
//   dotnet run --project example -- <host> <admin password>
using System;

using DRADEVIO.OpenApiSDKv3.Inner;
using DRADEVIO.OpenApiSDKv3.Inner.SoapInterface;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("usage: Example <host> <admin password>");
            return 2;
        }
        SoapInnerBase device = new SoapInnerBase();
        cConnectionInf connection = new cConnectionInf();
        connection.IPAddress = args[0];
        cConnectOPData connected = new cConnectOPData();
        int result = new Connect().Execute(ref device, connection, ref connected, false);
        Console.WriteLine("Connect: {0}", result);
        if (result != -1) return 1;
        cProtocolVersion version = connected.ComInf.ConnectVersionList.ConnectVersion[0].ProtocolVersion;
        Console.WriteLine("Version: {0}.{1}", version.Major, version.Minor);
        Console.WriteLine("ProductID: {0}", connected.ComInf.ProductID);
        Console.WriteLine("AuthType: {0}", connected.GetAuthCapaInf.AuthType);

        result = new Login().Execute(ref device, args[1]);
        Console.WriteLine("Login: {0}", result);
        if (result != -1) return 1;
        Console.WriteLine("Logout: {0}", new Logout().Execute(device));
        Console.WriteLine("Disconnect: {0}", new Disconnect().Execute(device));
        return 0;
    }
}

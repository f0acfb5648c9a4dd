// Stand-in application server (see AppServer.cs): listens on 127.0.0.1 at the port given, 0 for a free one.
using System;
using System.Threading;
using StubAppServer;

var server = new AppServer();
int port = server.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
Console.WriteLine("Listening on 127.0.0.1:" + port);
Thread.Sleep(Timeout.Infinite);

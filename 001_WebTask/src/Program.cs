using System;
using System.IO.Pipes;
using System.Threading.Tasks;
using SyCms.Task;
using System.Threading;
using System.IO;

namespace Web.Task
{
    class Program
    {
        static SyCms.Task.Task t = new SyCms.Task.Task();

        static void Main(string[] args)
        {
            if (Base.Process.ProcessFun.getRuningProcess("Web.Task", "") > 1)
            {
                Console.WriteLine("已有运行任务");
                return;
            }
            if (args.Length == 1)
            {
                string appKey = args[0];
                if (!string.IsNullOrEmpty(appKey))
                {
                    t.TaskLoad(appKey);
                    Thread thread = new Thread(readMessage);
                    thread.IsBackground = true;
                    thread.Start();
                    Console.ReadKey();

                }
            }
        }
        /// <summary>
        /// 读信息
        /// </summary>
        private static void readMessage()
        {
            while (true)
            {
                PipeSecurity p = new PipeSecurity();
                p.SetAccessRule(new PipeAccessRule(@"Everyone", PipeAccessRights.ReadWrite, System.Security.AccessControl.AccessControlType.Allow));
                using (NamedPipeServerStream pipeStream = new NamedPipeServerStream("SYCMSwebtask", PipeDirection.InOut, 10, PipeTransmissionMode.Byte,
                       PipeOptions.Asynchronous, 1024, 1024, Environment.OSVersion.Platform == PlatformID.Win32NT ? p : null))
                {
                    //等待客户端的连接
                    pipeStream.WaitForConnection();
                    using (StreamReader sr = new StreamReader(pipeStream))
                    {
                        string temp = "";
                        while (pipeStream.IsConnected && temp != null)
                        {
                            temp = sr.ReadLine();
                            Console.WriteLine(temp);
                            if (!string.IsNullOrEmpty(temp))
                            {
                                TaskMessage tm = new TaskMessage();
                                try
                                {
                                    tm = Base.Fun.JsonHelper.ParseFormJson<TaskMessage>(temp);
                                }
                                catch (Exception)
                                {

                                }
                                if (tm != null)
                                {
                                    switch (tm.type)
                                    {
                                        case "add":
                                            t.add(tm.id);
                                            break;
                                        case "stop":
                                            t.stop(tm.id);
                                            break;
                                        case "run":
                                            t.run(tm.id);
                                            break;
                                        case "modi":
                                            t.modi(tm.id);
                                            break;
                                        case "del":
                                            t.delete(tm.id);
                                            break;


                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

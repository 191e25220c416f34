/*
 * Starts a single-instance task host that loads tasks for the app key given on the command line,
 * then listens on a named pipe for JSON lines that tell the shared task object to add, stop, run,
 * modify or delete tasks by id. The main thread only keeps the process alive while a background
 * thread serves pipe clients one at a time, forwarding each parsed message to the same static task
 * instance.
 */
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
        /// <summary>
        /// Shared by Main, which loads it, and by the pipe thread, which sends it every command.
        /// </summary>
        static SyCms.Task.Task t = new SyCms.Task.Task();

        static void Main(string[] args)
        {
            // Exits when the helper reports more than one process with this name.
            if (Base.Process.ProcessFun.getRuningProcess("Web.Task", "") > 1)
            {
                Console.WriteLine("已有运行任务");
                return;
            }
            // With no argument, more than one, or an empty key, nothing is loaded and no listener
            // starts.
            if (args.Length == 1)
            {
                string appKey = args[0];
                if (!string.IsNullOrEmpty(appKey))
                {
                    t.TaskLoad(appKey);
                    Thread thread = new Thread(readMessage);
                    thread.IsBackground = true;
                    thread.Start();
                    // The reader thread is a background thread, so a key press ends Main and the
                    // process with it.
                    Console.ReadKey();

                }
            }
        }
        /// <summary>
        /// 读信息
        /// </summary>
        private static void readMessage()
        {
            // Each pass builds a fresh pipe instance, serves one client until it disconnects or
            // the stream ends, disposes it, then waits again.
            while (true)
            {
                //只接受运行本程序的用户的连接：Windows用管道的访问规则，其它系统用CurrentUserOnly(0x20000000)
                bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
                PipeSecurity p = new PipeSecurity();
                if (windows)
                    p.SetAccessRule(new PipeAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().User, PipeAccessRights.ReadWrite, System.Security.AccessControl.AccessControlType.Allow));
                // Allows up to 10 server instances with 1024-byte buffers; the access rule is
                // applied on Windows only.
                using (NamedPipeServerStream pipeStream = new NamedPipeServerStream("SYCMSwebtask", PipeDirection.InOut, 10, PipeTransmissionMode.Byte,
                       windows ? PipeOptions.Asynchronous : PipeOptions.Asynchronous | (PipeOptions)0x20000000, 1024, 1024, windows ? p : null))
                {
                    //等待客户端的连接，其它用户的连接被拒绝
                    try
                    {
                        pipeStream.WaitForConnection();
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // A refused connection skips to a new pipe instance instead of ending the
                        // loop.
                        continue;
                    }
                    using (StreamReader sr = new StreamReader(pipeStream))
                    {
                        string temp = "";
                        // ReadLine returns null at end of stream, which ends this client's
                        // session.
                        while (pipeStream.IsConnected && temp != null)
                        {
                            temp = sr.ReadLine();
                            Console.WriteLine(temp);
                            if (!string.IsNullOrEmpty(temp))
                            {
                                TaskMessage tm = new TaskMessage();
                                try
                                {
                                    // If parsing throws, tm stays the new instance rather than
                                    // becoming null.
                                    tm = Base.Fun.JsonHelper.ParseFormJson<TaskMessage>(temp);
                                }
                                catch (Exception)
                                {

                                }
                                if (tm != null)
                                {
                                    // Unknown type values are ignored.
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

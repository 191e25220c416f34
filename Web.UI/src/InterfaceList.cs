/*
 * Lists the types in the bin folder's add-on DLLs that implement a given interface. Each DLL is
 * loaded reflection-only, with built-in libraries and ".Interface." assemblies skipped. Entries
 * have the form "file.dll:Full.TypeName", with "{value}" appended when the type carries an
 * attribute with a constructor argument.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Web.UI
{
    public class InterfaceList
    {
        public static List<string> readList(string qualifiedInterfaceName)
        {
            // Removing the handler before adding it keeps one registration across repeated calls.
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= new ResolveEventHandler(CurrentDomain_ReflectionOnlyAssemblyResolve);
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += new ResolveEventHandler(CurrentDomain_ReflectionOnlyAssemblyResolve);

            List<string> list = new List<string>();

            TypeFilter filter = new TypeFilter(InterfaceFilter);
            string realDirectory = Base.Fun.Management.RealDirectory();
            foreach (string dllName in Base.IO.Dir.ReadDirFile(realDirectory + "bin", "*.dll"))
            {
                string noCheckDllName = "Base.dll,BigFileUploadHandle.dll,CKFinder.dll,CmsHtml.dll,createcss.dll,DiffieHellman.dll,HttpHandler.dll,ICSharpCode.SharpZipLib.dll,Interop.ADODB.dll,Interop.ADOX.dll,Lucene.Net.dll,Management.dll,MimeDecoder.dll,MongoDB.Bson.dll,MongoDB.Driver.dll,MySql.Data.dll,Newtonsoft.Json.Net20.dll,NPOI.dll,PanGu.dll,PanGu.Lucene.Analyzer.dll,PicFun.dll,SyCms.dll,SyCms.Window.dll,Web.BLL.dll,Web.DAL.dll,Web.Install.dll,Web.Model.dll,Web.UI.dll,WebLogin.dll,WebUser.dll,Winista.HtmlParser.dll,WordPlugin.dll,NPOI.OpenXml4Net.dll,NPOI.OpenXmlFormats.dll,NPOI.OOXML.dll,Tamir.SharpSSH.dll,Renci.SshNet.dll";//排除内置dll
                // Only a file named exactly as a listed entry is skipped.
                if (Array.IndexOf(noCheckDllName.Split(','), dllName) < 0 && !dllName.Contains(".Interface."))
                {
                    // Any failure, such as a type that cannot load, is logged and skips the rest
                    // of that DLL. Entries already added from it stay in the list.
                    try
                    {
                        string name = "";
                        Assembly assembly = Assembly.ReflectionOnlyLoadFrom(realDirectory + "bin/" + dllName);
                        foreach (Type type in assembly.GetTypes())
                        {
                            // The filter compares each implemented interface's ToString(), its
                            // full name, with qualifiedInterfaceName.
                            Type[] interfaces = type.FindInterfaces(filter, qualifiedInterfaceName);
                            if ((interfaces != null) && (interfaces.Length > 0))
                            {
                                name = "";
                                // Only the first attribute's first constructor argument is read.
                                // If that attribute has no arguments, name stays empty.
                                foreach (CustomAttributeData attr in type.GetCustomAttributesData())
                                {
                                    foreach (CustomAttributeTypedArgument argument in attr.ConstructorArguments)
                                    {
                                        name = argument.Value.ToString();
                                        break;
                                    }
                                    break;
                                }
                                if (string.IsNullOrEmpty(name))
                                {
                                    list.Add(dllName + ":" + type.FullName);
                                }
                                else
                                {
                                    // For example, "Plugin.dll:Ns.Foo{Label}".
                                    list.Add(dllName + ":" + type.FullName + "{" + name + "}");
                                }
                            }
                        }
                        assembly = null;

                    }
                    catch (Exception ex)
                    {
                        Base.Error.Error.WriteError(ex);
                    }
                }
            }

            filter = null;
            return list;
        }

        private static bool InterfaceFilter(Type typeObj, Object criteriaObj)
        {
            return typeObj.ToString() == criteriaObj.ToString();
        }

        private static Assembly CurrentDomain_ReflectionOnlyAssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Resolves dependencies of reflection-only assemblies by display name within the same
            // context.
            return Assembly.ReflectionOnlyLoad(args.Name);
        }

    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using Xunit.Abstractions;

/// <summary>
/// Runs a test class's tests in a load context of its own, with fresh copies of the client's
/// assemblies: the engine's frame loop, the managers and the config tables are process-wide
/// singletons, and each test class starts the program as it needs it.
/// </summary>
public static class Isolated
{
    static readonly HashSet<string> Fresh = new HashSet<string> { "TCG", "tcgData", "teltaRix", "tcgData-proto-ConfigSerializer0", "TCG.Tests" };

    sealed class Context : AssemblyLoadContext
    {
        public Context(string name) : base(name) { }

        protected override Assembly Load(AssemblyName name)
        {
            return Fresh.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
        }
    }

    sealed class ConsoleOutput : ITestOutputHelper
    {
        public void WriteLine(string message) { Console.WriteLine(message); }
        public void WriteLine(string format, params object[] args) { Console.WriteLine(format, args); }
    }

    static readonly Dictionary<Type, Type> Types = new Dictionary<Type, Type>();
    static readonly Dictionary<Type, string> SavedFiles = new Dictionary<Type, string>();
    static readonly Dictionary<Type, object> Fixtures = new Dictionary<Type, object>();

    /// <summary>
    /// Calls the method on a new instance of the class, made in the class's own context (one a
    /// class, kept for all its tests, as its statics are).
    /// </summary>
    public static void Run(Type testClass, string method)
    {
        Type type;
        lock (Types)
        {
            if (!Types.TryGetValue(testClass, out type))
            {
                Context context = new Context(testClass.Name);
                type = context.LoadFromAssemblyName(testClass.Assembly.GetName()).GetType(testClass.FullName, true);
                Types[testClass] = type;
                SavedFiles[testClass] = Directory.CreateTempSubdirectory("tcg-" + testClass.Name + "-").FullName;
            }
            // The engine's saved files (PlayerPrefs) are the class's own too.
            Environment.SetEnvironmentVariable("TCG_PERSISTENT", SavedFiles[testClass]);
        }
        ConstructorInfo ctor = type.GetConstructors()[0];
        List<object> args = new List<object>();
        foreach (ParameterInfo p in ctor.GetParameters())
        {
            object fixture = null;
            if (p.ParameterType == typeof(ITestOutputHelper)) fixture = new ConsoleOutput();
            else if (!Fixtures.TryGetValue(p.ParameterType, out fixture)) Fixtures[p.ParameterType] = fixture = Activator.CreateInstance(p.ParameterType);
            args.Add(fixture);
        }
        try
        {
            object test = ctor.Invoke(args.ToArray());
            try
            {
                type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(test, null);
            }
            finally
            {
                (test as IDisposable)?.Dispose();
            }
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }
}

// 示例：代替宿主程序调用插件，按 name=value 参数绘图并打印图形
using System;
using System.Collections.Generic;
using Calveren.Plugin;
using MainFormWithIterface;

class Program
{
    static void Main(string[] args)
    {
        // Acts in place of the host program: DrawMethod() returns the supported type names
        // together with the drawing delegate, and those names are printed first.
        IDrawMethod method = new DrawMethod_SSF_Y.DrawMethod_SSF_Y();
        var draw = method.DrawMethod();
        Console.WriteLine(string.Join(" ", draw.type));
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (string arg in args)
        {
            // The split happens only at the first '=', so everything after it, including any
            // further '=', stays in the value.
            string[] kv = arg.Split(new[] { '=' }, 2);
            double n;
            // Arguments whose value parses as a number, such as P=10, go to the numeric
            // dictionary; all others, such as color=Red, stay as strings.
            if (double.TryParse(kv[1], out n))
                d[kv[0]] = n;
            else
                s[kv[0]] = kv[1];
        }
        draw.DrawMethod(s, d, new List<ulong>());
        // The drawing leaves its results in the shared static CCreateObject.Drawing, so the output
        // is read from there. Each object is printed with its id, kind and colour bytes, then its
        // points and XData entries.
        foreach (var o in CCreateObject.Drawing)
        {
            Console.WriteLine(o.Key + " " + o.Value.Kind + " " + string.Join(",", o.Value.Color));
            foreach (Point p in o.Value.Points)
                Console.WriteLine(p.X + ", " + p.Y + ", " + p.Z);
            foreach (var x in o.Value.XData)
                Console.WriteLine(x);
        }
    }
}

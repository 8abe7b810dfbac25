// 替身：宿主程序的插件契约
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] type, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> DrawMethod) DrawMethod();
    }
}

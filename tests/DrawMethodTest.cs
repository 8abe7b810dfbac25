/*
 * Runs the SSF_Y plugin against the in-memory stub drawing and checks that it offers five type
 * names. The test then draws with string and numeric parameters and inspects the one object left
 * behind: its kind, its rounded points, its colour and its XData. Drawing is static and shared, so
 * Assert.Single only holds when nothing else in the process has drawn first.
 */
using System.Collections.Generic;
using System.Linq;
using Calveren.Plugin;
using MainFormWithIterface;
using Xunit;

public class DrawMethodTest
{
    [Fact]
    public void DrawsTurnedMovedColouredSolid()
    {
        IDrawMethod method = new DrawMethod_SSF_Y.DrawMethod_SSF_Y();
        var draw = method.DrawMethod();
        Assert.Equal(new[] { "SSF_D80_Y", "SSF_D160_Y", "SSF_D240_Y", "SSF_M80_Y", "SSF_M160_Y" }, draw.type);
        var s = new Dictionary<string, string> { { "color", "Red" }, { "name", "管1" } };
        var d = new Dictionary<string, double>
        {
            { "SSFW1", 0.5 }, { "SSFW2", 0.3 }, { "SSFL", 2 }, { "P", 10 }, { "W", 0.4 },
            { "a", 60 }, { "x", 10 }, { "y", 20 }, { "z", 5 }, { "北偏角", 0.5 }
        };
        // An empty id list is passed as the third argument, and the delegate returns nothing, so
        // the result is checked in CCreateObject.Drawing.
        draw.DrawMethod(s, d, new List<ulong>());

        //截面已删除，只剩实体
        CadObject solid = Assert.Single(CCreateObject.Drawing).Value;
        Assert.Equal("Solid", solid.Kind);
        //手算：转 0.5+60°-90°，再移到 (10,20,5)
        double[] expected =
        {
            11.477096, 18.964857, 4.918558, 11.477096, 18.964857, 4.857632,
            11.130782, 18.973031, 4.918714, 11.130782, 18.973031, 4.979640,
            10.369910, 20.991547, 4.918558, 10.369910, 20.991547, 4.857632,
            10.023597, 20.999722, 4.918714, 10.023597, 20.999722, 4.979640
        };
        // Each point is flattened to X, Y and Z and rounded to six decimals, so the expected array
        // holds eight points as triples in this exact order.
        Assert.Equal(expected, solid.Points.SelectMany(p => new[] { p.X, p.Y, p.Z }).Select(v => System.Math.Round(v, 6)));
        Assert.Equal(new byte[] { 255, 0, 0 }, solid.Color);
        // The count match means every string and numeric parameter gets exactly one XData entry
        // and nothing else is added.
        Assert.Equal(s.Count + d.Count, solid.XData.Count);
        foreach (var n in s)
            Assert.Equal(n.Value, solid.XData[n.Key]);
        foreach (var n in d)
            Assert.Equal(n.Value.ToString(), solid.XData[n.Key]);
    }
}

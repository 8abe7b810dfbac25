/*
 * Builds a solid for five SSF type keys from parameter dictionaries. Two quadrilateral sections
 * are placed at the ends of a length SSFL, skewed by angle a and sloped by angle P, then lofted
 * into one solid. The solid is rotated, moved to a given position, tagged with every input value
 * as XData and coloured, and the temporary profiles are deleted.
 */
using System;
using System.Collections.Generic;

using MainFormWithIterface;
using Calveren.Plugin;
using System.Web.UI.WebControls;
using System.Drawing;
using Point = Calveren.Plugin.Point;

namespace DrawMethod_SSF_Y
{
    public class DrawMethod_SSF_Y : IDrawMethod
    {
        /// <summary>
        /// Pairs the handled type keys with the delegate that builds the solid; "P" and "a" arrive
        /// in degrees and are converted to radians, and s must hold "color".
        /// </summary>
        public (string[] type, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> DrawMethod) DrawMethod()
        {
            return (new string[] { "SSF_D80_Y", "SSF_D160_Y", "SSF_D240_Y", "SSF_M80_Y", "SSF_M160_Y" },
                (s,
                    d,
                    tempIds) =>
                {
                    //得到参数
                    double T3 = 0.06;//两管焊接面（270）内部的填充物厚度，默认6厘米
                    double SSFW1= d["SSFW1"];
                    double SSFW2 = d["SSFW2"];
                    double SSFL = d["SSFL"];
                    double P = d["P"] * Math.PI / 180;
                    double W = d["W"];
                    double W2 = d["a"] * Math.PI / 180;
                    // Dividing by sin(a) turns widths measured across into lengths along the
                    // skewed axis; at a = 90° they are unchanged.
                    double SSFW1_2 = SSFW1 / Math.Sin(W2);
                    double SSFW2_2 = SSFW2 / Math.Sin(W2);
                    double W1_2 = W / Math.Sin(W2);
                    // TOL1 and TOL2 are the same edge at y = -SSFL/2 and y = +SSFL/2, shifted by
                    // ±SSFL/2·cot(a); e.g. SSFL = 2 and a = 45° give a shift of ±1.
                    double TOL1 = SSFW1_2 + SSFW2_2 + SSFL * 0.5 * Math.Tan(Math.PI / 2 - W2);//左侧大斜边，沿着管道的长度
                    double TOL2 = SSFW1_2 + SSFW2_2 - SSFL * 0.5 * Math.Tan(Math.PI / 2 - W2);//左侧大斜边，沿着管道的长度
                    //小边直线
                    double TOL5 = W1_2 + SSFL * 0.5 * Math.Tan(Math.PI / 2 - W2);//右侧小斜边，沿着管道的长度
                    double TOL6 = W1_2 - SSFL * 0.5 * Math.Tan(Math.PI / 2 - W2);//右侧小斜边，沿着管道的长度
                    //倒角
                    double angleL = P;
                    double angleR = P;
                    //阴阳值计算部分
                    double X = d["x"];
                    double Y = d["y"];
                    double Z = d["z"];
                    // At a = 90° the added term is zero and the rotation is just 北偏角.
                    double BeiPianJiao = d["北偏角"] + W2 - Math.PI / 2;
                    //构建面域
                    Point[] p1 = new Point[]
                    {
                        new Point(TOL1,-0.5*SSFL,-(TOL1-TOL5)*Math.Tan(angleL)),
                        new Point(TOL1,-0.5*SSFL,-T3/Math.Cos(angleL)-(TOL1-TOL5)*Math.Tan(angleL)),
                        new Point(TOL1-SSFW2_2,-0.5*SSFL,-T3/Math.Cos(angleL)-(TOL1-TOL5-SSFW2_2)*Math.Tan(angleL)),
                        new Point(TOL1-SSFW2_2,-0.5*SSFL,-(TOL1-TOL5-SSFW2_2)*Math.Tan(angleL))
                    };
                    Point[] p2 = new Point[]
                    {
                        new Point(TOL2,0.5*SSFL,-(TOL2-TOL6)*Math.Tan(angleR)),
                        new Point(TOL2,0.5*SSFL,-T3/Math.Cos(angleR)-(TOL2-TOL6)*Math.Tan(angleR)),
                        new Point(TOL2-SSFW2_2,0.5*SSFL,-T3/Math.Cos(angleR)-(TOL2-TOL6-SSFW2_2)*Math.Tan(angleR)),
                        new Point(TOL2-SSFW2_2,0.5*SSFL,-(TOL2-TOL6-SSFW2_2)*Math.Tan(angleR))
                    };
                    //创建实体
                    ulong pline1 = CCreateObject.CreatePline(ref p1[0], p1.Length, true);
                    ulong pline2 = CCreateObject.CreatePline(ref p2[0], p2.Length, true);
                    ulong[] plineIds = new ulong[] { pline1, pline2 };
                    ulong solidId = CCreateObject.LoftSolid(ref plineIds[0], plineIds.Length);
                    CCreateObject.ObjectDelete(pline1);
                    CCreateObject.ObjectDelete(pline2);
                    //变换实体
                    CCreateObject.ObjectTransform_Z(solidId, BeiPianJiao);
                    CCreateObject.ObjectMove(solidId, new Point(), new Point(X, Y, Z));
                    //设置颜色和XData
                    foreach (KeyValuePair<string, string> key in s)
                        Tools.AddXData(solidId, key.Key, key.Value);
                    // Doubles are stored as their string form.
                    foreach (KeyValuePair<string, double> key in d)
                        Tools.AddXData(solidId, key.Key, key.Value.ToString());
                    // s["color"] must be a string WebColorConverter can parse.
                    Color sColor = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                    Calveren.Plugin.Tools.SetObjectColor(solidId, sColor.R, sColor.G, sColor.B);
                });
        }
    }
}

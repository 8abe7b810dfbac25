// 替身：CAD 系统的 Calveren.Plugin API，图形保存在内存中
using System;
using System.Collections.Generic;

namespace Calveren.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class CadObject
    {
        public string Kind;
        public Point[] Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte[] Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, CadObject> Drawing = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static ulong Add(string kind, Point[] points)
        {
            Drawing[++lastId] = new CadObject { Kind = kind, Points = points };
            return lastId;
        }

        public static unsafe ulong CreatePline(ref Point first, int count, bool closed)
        {
            var points = new Point[count];
            fixed (Point* p = &first)
            {
                for (int i = 0; i < count; i++)
                    points[i] = p[i];
            }
            return Add("Pline", points);
        }

        public static unsafe ulong LoftSolid(ref ulong firstId, int count)
        {
            var points = new List<Point>();
            fixed (ulong* ids = &firstId)
            {
                for (int i = 0; i < count; i++)
                    points.AddRange(Drawing[ids[i]].Points);
            }
            return Add("Solid", points.ToArray());
        }

        public static void ObjectDelete(ulong id)
        {
            Drawing.Remove(id);
        }

        //逆时针
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            Drawing[id].Points = Array.ConvertAll(Drawing[id].Points, p => new Point(p.X * c - p.Y * s, p.X * s + p.Y * c, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Drawing[id].Points = Array.ConvertAll(Drawing[id].Points, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Drawing[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            CCreateObject.Drawing[id].Color = new byte[] { r, g, b };
        }
    }
}

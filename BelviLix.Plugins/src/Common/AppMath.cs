/*
 * Intersects two lines in the XY plane, treating them as infinite lines through their end points.
 * Returns null when they are near parallel; the result takes the first line's start Z.
 */
using System;
using System.Windows.Media.Media3D;
using System.Xml.Linq;

namespace BelviLix.Plugins.Common
{
    public static class AppMath
    {
        public static Point3D? IntersectLines2D(Point3D p1s, Point3D p1e,Point3D p2s, Point3D p2e)
        {
            if(Math.Round(p1s.Z,3)!=Math.Round(p1e.Z,3) && Math.Round(p2s.Z,3)!=Math.Round(p2e.Z,3)) return new Point3D();

            var dx1 = p1e.X - p1s.X; // BX
            var dy1 = p1e.Y - p1s.Y; // BY
            
            var dx2 = p2e.X - p2s.X; // DX
            var dy2 = p2e.Y - p2s.Y; // DY

            double denominator = dx1 * dy2 - dy1 * dx2;

            if (Math.Abs(denominator) < 1e-4)
                return null;
            else
            {
                // t is the position along the first line: (0,0)-(2,0) against (1,-1)-(1,1) gives
                // denominator 4, t 0.5 and point (1,0).
                double t = ((p2s.X - p1s.X) * dy2 - (p2s.Y - p1s.Y) * dx2) / denominator;
                return new Point3D(p1s.X + t * dx1, p1s.Y + t * dy1, p1s.Z);
            }
        }
    }
}

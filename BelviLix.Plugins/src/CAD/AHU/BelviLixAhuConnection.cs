using System.Windows.Media.Media3D;
using System.Xml.Serialization;
using static BelviLix.Plugins.MagiDefines;

namespace BelviLix.Plugins.CAD.AHU
{
    /// <summary>
    /// A duct or pipe connection of a unit: where it is, the way air leaves it, and its system. The
    /// numbers are in the unit's own coordinates; UpdateWCS places them in the drawing.
    /// </summary>
    public class BelviLixAhuConnection
    {
        public EWA_SystemType SystemType { get; set; }

        public bool IsDuct { get; set; } = true;

        /// <summary>True when air flows through the connection into the unit.</summary>
        public bool FlowInside { get; set; }

        /// <summary>Position, direction and normal as x, y, z each.</summary>
        public double[] Local { get; set; } = { 0, 0, 0, 1, 0, 0, 0, 0, 1 };

        private double[] world;

        [XmlIgnore]
        public Point3D Position => new Point3D(W(0), W(1), W(2));

        [XmlIgnore]
        public Vector3D Direction => new Vector3D(W(3), W(4), W(5));

        [XmlIgnore]
        public Vector3D Normal => new Vector3D(W(6), W(7), W(8));

        public EWA_SystemType GetSystemTypeEWA() => SystemType;

        public bool IsDuctConnection() => IsDuct;

        public bool IsFlowInsideUnit() => FlowInside;

        /// <summary>Places the connection with the unit's matrix; with reverse, air turns round.</summary>
        public void UpdateWCS(Matrix3D matrix, bool reverse)
        {
            Point3D position = matrix.Transform(new Point3D(Local[0], Local[1], Local[2]));
            Vector3D direction = matrix.Transform(new Vector3D(Local[3], Local[4], Local[5]));
            Vector3D normal = matrix.Transform(new Vector3D(Local[6], Local[7], Local[8]));
            if (reverse)
                direction.Negate();
            world = new[] { position.X, position.Y, position.Z, direction.X, direction.Y, direction.Z, normal.X, normal.Y, normal.Z };
        }

        private double W(int index) => (world ?? Local)[index];
    }
}

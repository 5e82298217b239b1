// Stand-in for the GIS host's ESRI.ArcGIS.Geometry namespace (not the host): shapes are
// NetTopologySuite geometries, read and written as WKT.
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType
    {
        esriGeometryPoint = 1,
        esriGeometryPolyline = 3,
        esriGeometryPolygon = 4
    }

    public interface ISpatialReference { }

    public interface IGeometry
    {
        ISpatialReference SpatialReference { get; set; }
    }

    public interface IGeometry5 : IGeometry
    {
        esriGeometryType GeometryType { get; }
    }

    public interface IPoint : IGeometry
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }

    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
    }

    public interface IPolygon : IGeometry { }

    public interface IEnumGeometry { }

    public interface IGeometryCollection
    {
        void AddGeometry(IGeometry inGeometry, ref object before, ref object after);
    }

    public interface ITopologicalOperator
    {
        void ConstructUnion(IEnumGeometry geometries);
    }

    /// <summary>A point, line or polygon over a NetTopologySuite geometry.</summary>
    public class Shape : IGeometry5, IPoint, IPointCollection, ITopologicalOperator
    {
        internal NetTopologySuite.Geometries.Geometry Geom;

        internal Shape(NetTopologySuite.Geometries.Geometry Geom)
        {
            this.Geom = Geom;
        }

        internal static Shape FromWkt(string Wkt)
        {
            NetTopologySuite.Geometries.Geometry Geom = new WKTReader().Read(Wkt);
            return Geom is Polygon || Geom is MultiPolygon ? new PolygonClass(Geom) : new Shape(Geom);
        }

        internal string ToWkt()
        {
            return new WKTWriter(3).Write(Geom);
        }

        public ISpatialReference SpatialReference { get; set; }

        public esriGeometryType GeometryType
        {
            get
            {
                if (Geom is Point) return esriGeometryType.esriGeometryPoint;
                return Geom is Polygon || Geom is MultiPolygon ? esriGeometryType.esriGeometryPolygon : esriGeometryType.esriGeometryPolyline;
            }
        }

        public double X { get { return Geom.Coordinate.X; } }
        public double Y { get { return Geom.Coordinate.Y; } }
        /// <summary>NaN where the shape has no Z values.</summary>
        public double Z { get { return Geom.Coordinate.Z; } }

        public int PointCount { get { return Geom.NumPoints; } }

        public IPoint get_Point(int i)
        {
            return new Shape(Geom.Factory.CreatePoint(Geom.Coordinates[i]));
        }

        public void ConstructUnion(IEnumGeometry geometries)
        {
            List<NetTopologySuite.Geometries.Geometry> Parts = new List<NetTopologySuite.Geometries.Geometry>();
            foreach (Shape Part in ((GeometryBagClass)geometries).Parts) Parts.Add(Part.Geom);
            Geom = Geom.Factory.BuildGeometry(Parts).Union();
        }
    }

    public class PolygonClass : Shape, IPolygon
    {
        public PolygonClass() : base(Polygon.Empty) { }

        internal PolygonClass(NetTopologySuite.Geometries.Geometry Geom) : base(Geom) { }
    }

    public class GeometryBagClass : IGeometry, IGeometryCollection, IEnumGeometry
    {
        internal readonly List<IGeometry> Parts = new List<IGeometry>();

        public ISpatialReference SpatialReference { get; set; }

        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after)
        {
            // before and after are ignored in this stub and the geometry always goes to the end,
            // while ArcObjects inserts it at the position they give.
            Parts.Add(inGeometry);
        }
    }
}

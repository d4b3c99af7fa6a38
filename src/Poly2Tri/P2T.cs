/*
 * Routes every triangulation request through a context object. The convenience overloads use the
 * default sweep algorithm: they build a fresh context, prepare it with the input, then run the
 * sweep on it. A polygon set is triangulated one polygon at a time, each with its own context.
 */
namespace Poly2Tri
{
    public static class P2T
    {
        private static TriangulationAlgorithm _defaultAlgorithm = TriangulationAlgorithm.DTSweep;

        public static void Triangulate(PolygonSet ps)
        {
            foreach( Polygon p in ps.Polygons )
            {
                Triangulate(p);
            }
        }

        public static void Triangulate(Polygon p)
        {
            Triangulate(_defaultAlgorithm, p);
        }

        public static void Triangulate(ConstrainedPointSet cps)
        {
            Triangulate(_defaultAlgorithm, cps);
        }

        public static void Triangulate(PointSet ps)
        {
            Triangulate(_defaultAlgorithm, ps);
        }

        /// <summary>
        /// Every algorithm value falls to the default branch, so this always returns a new
        /// DTSweepContext.
        /// </summary>
        public static TriangulationContext CreateContext(TriangulationAlgorithm algorithm)
        {
            switch (algorithm)
            {
                default:
                    return new DTSweepContext();
            }
        }

        public static void Triangulate(TriangulationAlgorithm algorithm, Triangulatable t)
        {
            TriangulationContext tcx = CreateContext(algorithm);

            // Preparation loads the input into the context, so it must run before the sweep reads
            // the context.
            tcx.PrepareTriangulation(t);

            Triangulate(tcx);

        }
        public static void Triangulate(TriangulationContext tcx)
        {
            switch (tcx.Algorithm)
            {
                default:
                    // The cast assumes a DTSweepContext, which every context made by CreateContext
                    // is.
                    DTSweep.Triangulate((DTSweepContext)tcx);
                    break;
            }
        }

        public static void Warmup()
        {
        }
    }
}

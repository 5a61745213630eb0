/*
 * Builds a pointy hex tile grid in a chosen shape and map type, and works out which grid cells
 * fall inside a buffered area around the camera. InitGrid sets the grid model and
 * CreateWindowedMap sets the map. The viewport methods use that map to turn buffered viewport
 * corners into rows of cells. For the main camera, those cells are cached as offsets from the
 * camera's cell and moved with the camera on each call. The same-object MapController gives world
 * positions for the view threshold and receives trail points.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DG.Tweening;
using Gamelogic.Grids;
using Gamelogic.Grids.Internal;
using Gamelogic.Extensions;
using UnityEngine;

namespace Gamelogic.Grids.Hexario {
    [Gamelogic.Extensions.Internal.Version(1, 0, 0)]
    [AddComponentMenu("Gamelogic/GridBuilders/Tile Grids/Pointy Hex Grid Builder(Hexar.IO)")]
    public class HexarioPointyHexTileGridBuilder : HexarioTileGridBuilder<PointyHexPoint> {
        /// <summary>
        /// Fraction of the viewport added on each side when sampling corners: x 0.5 makes the
        /// sampled span run from viewport x -0.5 to 1.5, twice the visible width, and y 0.4 gives
        /// -0.4 to 1.4.
        /// </summary>
        public static readonly Vector2 viewportBuffer = new Vector2(0.5f, 0.4f);

        public PointyHexGrid<TileModel> GridModel => (PointyHexGrid<TileModel>) base.GridModel;
        public IMap3D<PointyHexPoint> Map => base.Map;

        [SerializeField]
        [Tooltip("The shape that the grid will be built in.")]
        PointyHexTileGridBuilder.Shape shape = PointyHexTileGridBuilder.Shape.Hexagon;

        public PointyHexTileGridBuilder.Shape GridShape {
            get => shape;
            set => shape = value;
        }

        [SerializeField]
        [Tooltip("The map to use with your grid.")]
        PointyHexTileGridBuilder.MapType mapType = default;

        /// <summary>
        /// Looked up on the same GameObject in Awake, so the threshold calculation and
        /// ApplyTrailPoint depend on that component being present.
        /// </summary>
        MapController mapController;

        void Awake() {
            mapController = GetComponent<MapController>();
        }

        public override void Reset() {
            base.Reset();
        }

        /// <summary>
        /// Rectangular shapes take their size from Dimensions, the hexagon, triangle and diamond
        /// shapes from Size alone, and Single ignores both; a shape value not listed here throws.
        /// </summary>
        protected override void InitGrid() {
            VectorPoint dims = Dimensions;

            switch (shape) {
                case PointyHexTileGridBuilder.Shape.Rectangle:
                    base.GridModel = PointyHexGrid<TileModel>.Rectangle(dims.X, dims.Y);

                    break;

                case PointyHexTileGridBuilder.Shape.Parallelogram:
                    base.GridModel = PointyHexGrid<TileModel>.Parallelogram(dims.X, dims.Y);

                    break;

                case PointyHexTileGridBuilder.Shape.FatRectangle:
                    base.GridModel = PointyHexGrid<TileModel>.FatRectangle(dims.X, dims.Y);

                    break;

                case PointyHexTileGridBuilder.Shape.ThinRectangle:
                    base.GridModel = PointyHexGrid<TileModel>.ThinRectangle(dims.X, dims.Y);

                    break;

                case PointyHexTileGridBuilder.Shape.Hexagon:
                    base.GridModel = PointyHexGrid<TileModel>.Hexagon(Size);

                    break;

                case PointyHexTileGridBuilder.Shape.UpTriangle:
                    base.GridModel = PointyHexGrid<TileModel>.UpTriangle(Size);

                    break;

                case PointyHexTileGridBuilder.Shape.DownTriangle:
                    base.GridModel = PointyHexGrid<TileModel>.DownTriangle(Size);

                    break;

                case PointyHexTileGridBuilder.Shape.Diamond:
                    base.GridModel = PointyHexGrid<TileModel>.Diamond(Size);

                    break;

                case PointyHexTileGridBuilder.Shape.Single:
                    base.GridModel = PointyHexGrid<TileModel>.Single();

                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected override WindowedMap<PointyHexPoint> CreateWindowedMap() {
            switch (mapType) {
                case PointyHexTileGridBuilder.MapType.Hex:
                    // Hex cells use a fixed 40 by 46 size rather than the prefab's, scaled
                    // component-wise by CellSpacingFactor; a factor of (1, 0.75) gives cells of 40
                    // by 34.5.
                    float hexWidth = 40;
                    float hexHeight = 46;
                    Vector2 hexDims = new Vector2(hexWidth, hexHeight);

                    return new PointyHexMap(hexDims.HadamardMul(CellSpacingFactor)).WithWindow(CenterRect);

                case PointyHexTileGridBuilder.MapType.Brick:
                    // Brick cells take their width and height from the cell prefab, then get the
                    // same spacing scale and window as hex cells.
                    Vector3 brickDims = CellPrefab.Dimensions;

                    float brickWidth = brickDims.x;
                    float brickHeight = brickDims.y;
                    Vector2 pointyBrickDims = new Vector2(brickWidth, brickHeight);

                    return new PointyBrickMap(pointyBrickDims.HadamardMul(CellSpacingFactor)).WithWindow(CenterRect);

                case PointyHexTileGridBuilder.MapType.Custom:
                    return GetCustomMap();

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Maps three buffered viewport corners to grid points and yields a band of rows between
        /// them. As an iterator, the viewportThreshold update after the loop runs only when a
        /// caller reads every point.
        /// </summary>
        IEnumerable<PointyHexPoint> GetAllViewportPoints(Camera camera, Vector2 viewportBuffer) {
            PointyHexPoint point00 =
                map[camera.ViewportToWorldPoint(
                    new Vector3(0 - viewportBuffer.x, 0 - viewportBuffer.y, camera.nearClipPlane)
                )];

            PointyHexPoint point10 =
                map[camera.ViewportToWorldPoint(
                    new Vector3(1 + viewportBuffer.x, 0 - viewportBuffer.y, camera.nearClipPlane)
                )];

            PointyHexPoint point01 =
                map[camera.ViewportToWorldPoint(
                    new Vector3(0 - viewportBuffer.x, 1 + viewportBuffer.y, camera.nearClipPlane)
                )];


            // Columns per row, counting both bottom corners: corners at X 3 and X 10 give 8
            // columns.
            int width = (point10 - point00).X + 1;

            for (int y = point00.Y; y <= point01.Y; y++) {
                // Pointy hex coordinates skew, so every two rows up the row start moves one column
                // left to stay over the same screen strip; row offsets 0, 1, 2, 3 shift by 0, 0,
                // 1, 1.
                int xStart = point00.X - (y - point00.Y) / 2;
                int xEnd = xStart + width;

                for (int x = xStart; x < xEnd; x++)
                    yield return new PointyHexPoint(x, y);
            }

            //set viewport threshold
            var point00Pos = mapController.GetPosition(point00);

            // The threshold is a fifth of the buffered span's world width and height, measured
            // between the corner cells' positions.
            viewportThreshold = new Vector2(
                Vector3.Distance(point00Pos, mapController.GetPosition(point10)),
                Vector3.Distance(point00Pos, mapController.GetPosition(point01))) * 0.2f;
        }

        /// <summary>
        /// Offsets are relative to the cell under the camera, so the same set can be moved to a
        /// later camera position by adding the new center cell.
        /// </summary>
        IEnumerable<PointyHexPoint> GetViewportRefPoints(Camera camera, Vector2 viewportBuffer) {
            PointyHexPoint centerPoint = map[camera.transform.position];

            foreach (var point in GetAllViewportPoints(camera, viewportBuffer))
                yield return point - centerPoint;
        }

        //memoize reference points in viewport
        PointyHexPoint[] _mainCameraRefPoints;

        PointyHexPoint[] mainCameraRefPoints {
            get {
                // Recomputed when null (after a reset) or empty, then reused; ToArray reads the
                // whole sequence, so this first computation also sets viewportThreshold.
                if (_mainCameraRefPoints.IsNullOrEmpty()) {
                    _mainCameraRefPoints = GetViewportRefPoints(Camera.main, viewportBuffer).ToArray();
                }

                return _mainCameraRefPoints;
            }
        }

        protected override IEnumerable<PointyHexPoint> GetMainCameraViewportPoints(
            bool resetCamRefPoints = false) {
            if (resetCamRefPoints)
                _mainCameraRefPoints = null;

            // Cached offsets are added to the camera's current cell; points the grid model lacks
            // are skipped, so fewer points come back near the grid's border.
            PointyHexPoint centerPoint = map[Camera.main.transform.position];

            foreach (var refPoint in mainCameraRefPoints) {
                PointyHexPoint point = refPoint + centerPoint;

                if (!GridModel.Contains(point))
                    continue;
                yield return point;
            }
        }

        /// <summary>
        /// Unlike the main-camera path, this recomputes the corners for the given camera and buffer
        /// on every call, with nothing cached.
        /// </summary>
        protected override IEnumerable<PointyHexPoint> GetViewportPoints(Camera camera, Vector2 viewportBuffer) {
            foreach (var point in GetAllViewportPoints(camera, viewportBuffer)) {
                if (!GridModel.Contains(point))
                    continue;
                yield return point;
            }
        }

        protected override void ApplyTrailPoint(PointyHexPoint point) {
            // The MapController handles the trail; this builder only passes the point on.
            mapController.ApplyTrailPoint(point);
        }
    }
}

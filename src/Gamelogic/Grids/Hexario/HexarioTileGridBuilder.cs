/*
 * An abstract Unity component that builds and displays a tile grid, with subclasses supplying the
 * grid model setup, a windowed map and the points visible from a camera. Init runs InitGrid,
 * builds the 3D map from the alignment, spacing and plane settings, spawns cells for the main
 * camera's viewport points, then lets a HexarioGridBehaviour on the same object initialize. The
 * RefreshGrid overloads compare the visible points with the cells already shown. Cells that left
 * the view are deactivated and queued for reuse, and cells for newly visible points come from that
 * queue or are instantiated. The queue and the point-to-cell table are state shared by every
 * refresh, and SetupGrid replaces both when it destroys the children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Extensions;
using Gamelogic.Grids.Hexario;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Gamelogic.Grids.Hexario {

    [Extensions.Internal.Version(1, 0, 0)]
    public abstract class HexarioTileGridBuilder<TPoint> : GridBuilder<TPoint>, ITileGrid<TPoint> where TPoint : IGridPoint<TPoint> {

        #region Abstract Methods

        protected abstract void InitGrid();

        protected abstract WindowedMap<TPoint> CreateWindowedMap();

        protected abstract IEnumerable<TPoint> GetMainCameraViewportPoints(bool resetCamRefPoints = false);

        protected abstract IEnumerable<TPoint> GetViewportPoints(Camera camera, Vector2 viewportBuffer);

        protected abstract void ApplyTrailPoint(TPoint point);

        #endregion

        #region Inspector Fields

        [SerializeField]
        [Tooltip("The object that will be used to display each cell.")]
        protected TileCell cellPrefab;

        [SerializeField]
        [Tooltip("The width and height of your shape (in cells).")]
        protected InspectableVectorPoint dimensions = new InspectableVectorPoint();

        [SerializeField]
        [Tooltip("The size of your shape (in cells).")]
        protected int size = 1;

        [Tooltip("The 2D plane in which your grid will lie.")]
        [SerializeField]
        protected MapPlane plane;

        [Tooltip("Whether to set cells colors")]
        [SerializeField]
        protected bool useColor;

        /// <summary>
        /// How the anchor of the grid lies relative to the grid.
        /// </summary>
        [SerializeField]
        [Tooltip("How the anchor of the grid lies relative to the grid.")]
        protected MapAlignment alignment = MapAlignment.MiddleCenter;


        /// <summary>
        /// A factor that controls the spacing between cells.
        /// </summary>
        [SerializeField]
        [Tooltip("A factor that controls the spacing between cells.")]
        protected Vector2 cellSpacingFactor = Vector2.one;

        /// <summary>
        /// The colors to use to color cells.
        /// </summary>
        [Tooltip("The colors to use to color cells.")]
        [SerializeField]
        [ContextMenuItem("Reset", "ResetColors")]
        protected Color[] colors = Extensions.Internal.Utils.DefaultColors;


        /// <summary>
        /// The color function to use to color cells.
        /// </summary>
        [Tooltip("The color function to use to color cells.")]
        [SerializeField]
        protected ColorFunction colorFunction = new ColorFunction { x0 = 1, x1 = 1, y1 = 1 };

        #endregion

        #region Private Fields

        private IGrid<TileModel, TPoint> gridModel;

        #endregion

        #region Public Properties

        public IGrid<TileModel, TPoint> GridModel {
            get {
                // The lazy path relies on InitGrid, reached through MakeInnerGridModel, to assign
                // the model; when cellPrefab is null nothing runs and null is returned.
                if (gridModel == null) {
                    MakeInnerGridModel();
                }

                return gridModel;
            }
            protected set { gridModel = value; }
        }

        public IMap3D<TPoint> Map {
            get { return map; }
            protected set { map = value; }
        }

        /// <summary>
        /// The width and height of your shape (in cells).
        /// Vector equivalent of width and height. Useful for custom builders.
        /// </summary>
        /// <value>The dimensions.</value>
        public VectorPoint Dimensions {
            get { return dimensions.GetVectorPoint(); }
            // A new inspectable instance is built from the X and Y of the value, so the serialized
            // field is replaced rather than edited.
            set { dimensions = new InspectableVectorPoint { x = value.X, y = value.Y }; }
        }

        /// <summary>
        /// Gets or sets the size of your shape (in cells).
        /// </summary>
        /// <value>The size of the grid.</value>
        public int Size {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// The object that will be used to display each cell.
        /// </summary>
        /// <value>The cell prefab.</value>
        public TileCell CellPrefab {
            get { return cellPrefab; }
            set { cellPrefab = value; }
        }

        /// <summary>
        /// The 2D plane in which your grid will lie.
        /// </summary>
        /// <value>The map plane.</value>
        public MapPlane Plane {
            get { return plane; }
            set { plane = value; }
        }

        public MapAlignment Alignment {
            get { return alignment; }
            set { alignment = value; }
        }

        public Vector2 CellSpacingFactor {
            get { return cellSpacingFactor; }
            set { cellSpacingFactor = value; }
        }


        #endregion

        #region Unity Callbacks

        void Start() {
            Init();
        }

        private void Init() {
            // Without a prefab no step runs, so the grid model, map and cells keep their previous
            // state.
            if (cellPrefab == null) {
                WarnNoCellPrefab();
                return;
            }

            // The order matters: the alignment functions in InitGridModelMap read gridModel, which
            // InitGrid sets up, and SetupGrid positions cells through the map built just before
            // it.
            InitGrid();
            InitGridModelMap();
            SetupGrid();

            // The user behaviour is initialized last so it sees the finished model and cells.
            InitUserGrid();
        }

        #endregion

        #region Public Methods

        public virtual void Reset() {
            // The pool and table are replaced before Init, so no cell from the previous build
            // stays registered.
            cellPoolingQueue = new Queue<TileCell>();
            activeCells = new LookupTable<TPoint, TileCell>();

            Init();
        }


        #endregion

        #region Private methods

        /// <summary>
        /// Builds the model and map without spawning cells; the GridModel getter uses it on first
        /// access.
        /// </summary>
        private void MakeInnerGridModel() {
            if (cellPrefab == null) {
                return;
            }

            InitGrid();
            InitGridModelMap();

            InitUserGrid();
        }

        public void __UpdatePresentation(bool forceUpdate) {
            if (cellPrefab == null) {
                return;
            }

            // The rebuild runs on request, or whenever updateType holds its default value.
            if (forceUpdate || updateType == default(UpdateType)) {
                InitGrid();
                InitGridModelMap();
                SetupGrid();
                InitUserGrid();
            }
        }

        private void InitUserGrid() {
            var userGrid = GetComponent<HexarioGridBehaviour<TPoint>>();

            if (userGrid != null) {
                // Only a behaviour attached to the same GameObject is initialized; without one
                // this step does nothing.
                userGrid.InitGrid();
            }
        }

        #endregion

        #region Tile creation

        /// <summary>
        /// Deactivated cells wait here to be reused, so scrolling does not instantiate a new object
        /// for every point that comes into view.
        /// </summary>
        Queue<TileCell> cellPoolingQueue = new Queue<TileCell>();

        /// <summary>
        /// Maps each point that currently has a shown cell to that cell.
        /// </summary>
        LookupTable<TPoint, TileCell> activeCells = new LookupTable<TPoint, TileCell>();

        private void CreateCell(TPoint point, bool applyTrailPoint = false) {

            TileModel model = GridModel[point];

            CreateCell(point, model);

            if (applyTrailPoint) {
                // A trail point is applied only where there is no tile, meaning a null model or a
                // tile of type Empty.
                if (model == null || model.type == TileType.Empty) {
                    ApplyTrailPoint(point);
                }
            }
        }


        private void CreateCell(TPoint point, TileModel model) {
            TileCell cellObject = null;

            // Reuses a pooled cell when one is available and instantiates the prefab only when the
            // queue is empty.
            if (cellPoolingQueue.Count == 0) {
                cellObject = GridBuilderUtils.Instantiate<TileCell>(cellPrefab);
            }
            else {
                cellObject = cellPoolingQueue.Dequeue();
            }

            cellObject.transform.parent = transform;
            cellObject.transform.localScale = Vector3.one;
            cellObject.transform.localPosition = map[point];
            cellObject.ApplyModel(model);

            int spliceCount  = point.SpliceCount;
            int spliceIndex  = point.SpliceIndex;
            // Rotates the cell by its share of a full turn, clockwise. For example, SpliceCount 2
            // with SpliceIndex 1 gives -180 degrees, and SpliceCount 1 with SpliceIndex 0 gives 0.
            var angle        = -360f / spliceCount * spliceIndex;
            cellObject.SetAngle(angle);
            cellObject.gameObject.SetActive(true);
            // Registering the point marks it as shown, so later viewport updates skip it or pool
            // its cell.
            activeCells.AddKeyValuePair(point, cellObject);
        }

        public TileCell GetActiveCell(TPoint point) {
            return activeCells.Lookup(point);
        }

        public Vector2 viewportThreshold {
            get;
            protected set;
        }

        private HashSet<TPoint> UpdateViewportPoints(IEnumerable<TPoint> viewportPoints) {
            HashSet<TPoint> points = new HashSet<TPoint>(viewportPoints);
            // Points that are active but no longer visible are stale. For example, with active {A,
            // B} and visible {B, C}, A's cell is pooled and {C} is returned.
            HashSet<TPoint> currentPoints = new HashSet<TPoint>(activeCells.ReservedKeys);
            currentPoints.ExceptWith(points);

            foreach (var point in currentPoints) {
                TileCell cell = GetActiveCell(point);
                // A key with no cell is skipped and stays in the table.
                if (cell == null) {
                    continue;
                }
                cell.gameObject.SetActive(false);
                cellPoolingQueue.Enqueue(cell);
                activeCells.RemoveKey(point);
            }

            // Only visible points that still lack a cell are returned for creation.
            points.ExceptWith(activeCells.ReservedKeys);

            return points;
        }

        private HashSet<TPoint> UpdateViewportPoints(Camera camera, Vector2 viewportBuffer) {
            return UpdateViewportPoints(GetViewportPoints(camera, viewportBuffer));
        }

        private HashSet<TPoint> UpdateViewportPoints(bool resetCamRefPoints = false) {
            return UpdateViewportPoints(GetMainCameraViewportPoints(resetCamRefPoints));
        }

        public void RefreshGrid(bool resetCamRefPoints = false) {
            HashSet<TPoint> newPoints = UpdateViewportPoints(resetCamRefPoints);

            foreach (TPoint point in newPoints) {
                // Each new cell takes its model from GridModel and may receive a trail point where
                // the tile is empty.
                CreateCell(point, applyTrailPoint: true);
            }
        }

        public void RefreshGrid(Camera camera, Vector2 viewportBuffer, HashSet<TPoint> renderPoints) {
            // The stale cells are pooled first, so the two loops below see only cells that stay
            // visible; the newly visible points are handled afterwards.
            HashSet<TPoint> newViewportPoints = UpdateViewportPoints(camera, viewportBuffer);

            // Get points that need to be hidden (previously added but not contained in render points).
            HashSet<TPoint> invalidPoints = new HashSet<TPoint>(activeCells.ReservedKeys);
            invalidPoints.ExceptWith(renderPoints);
            foreach (TPoint point in invalidPoints) {

                TileCell cell = activeCells.Lookup(point);
                Assert.IsNotNull(cell);
                // The cell stays in view, but a null model leaves it without a tile.
                cell.ApplyModel(null);
            }

            // Get points that only need to be cleared.
            HashSet<TPoint> clearPoints = new HashSet<TPoint>(activeCells.ReservedKeys);
            clearPoints.IntersectWith(renderPoints);
            foreach (TPoint point in clearPoints) {
                TileCell cell = activeCells.Lookup(point);
                Assert.IsNotNull(cell);
                // Cells still in the render set are refreshed from the current model through
                // ApplyClearModel rather than ApplyModel.
                cell.ApplyClearModel(GridModel[point]);
            }

            foreach (TPoint point in newViewportPoints) {
                // New points in the render set get their model from GridModel without a trail
                // point, and the others get a null model.
                if (renderPoints.Contains(point)) {
                    CreateCell(point, false);
                }
                else {
                    CreateCell(point, null);
                }
            }
        }

        private void SetupGrid() {
            if (cellPrefab == null) {
                WarnNoCellPrefab();
                return;
            }

            // Existing children are destroyed, so the pool and the active table that hold them are
            // replaced too.
            cellPoolingQueue = new Queue<TileCell>();
            activeCells = new LookupTable<TPoint, TileCell>();
            DestroyChildren();

            // Only points in the main camera's viewport get cells here; later RefreshGrid calls
            // add the rest as the view moves.
            foreach (var point in GetMainCameraViewportPoints(resetCamRefPoints: false)) {
                CreateCell(point, false);
            }
        }

        private void WarnNoCellPrefab() {
            Debug.LogWarning("No cell prefab set");
        }

        private void DestroyChildren() {

            transform.DestroyChildren();
        }

        private void InitGridModelMap() {
            WindowedMap<TPoint> baseMap = CreateWindowedMap();

            Func<WindowedMap<TPoint>, IMap<TPoint>> mapFunction;
            // Each aligned option positions the windowed map relative to gridModel. None leaves it
            // unaligned, and any other value throws.
            switch (alignment)
            {
                case MapAlignment.TopLeft:
                    mapFunction = windowedMap => windowedMap.AlignTopLeft(gridModel);
                    break;
                case MapAlignment.TopCenter:
                    mapFunction = windowedMap => windowedMap.AlignTopCenter(gridModel);
                    break;
                case MapAlignment.TopRight:
                    mapFunction = windowedMap => windowedMap.AlignTopRight(gridModel);
                    break;
                case MapAlignment.MiddleLeft:
                    mapFunction = windowedMap => windowedMap.AlignMiddleLeft(gridModel);
                    break;
                case MapAlignment.MiddleCenter:
                    mapFunction = windowedMap => windowedMap.AlignMiddleCenter(gridModel);
                    break;
                case MapAlignment.MiddleRight:
                    mapFunction = windowedMap => windowedMap.AlignMiddleRight(gridModel);
                    break;
                case MapAlignment.BottomLeft:
                    mapFunction = windowedMap => windowedMap.AlignBottomLeft(gridModel);
                    break;
                case MapAlignment.BottomCenter:
                    mapFunction = windowedMap => windowedMap.AlignBottomCenter(gridModel);
                    break;
                case MapAlignment.BottomRight:
                    mapFunction = windowedMap => windowedMap.AlignBottomRight(gridModel);
                    break;
                case MapAlignment.None:
                    mapFunction = windowedMap => windowedMap;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Spacing is applied after alignment, and the plane then decides whether the 2D
            // positions are placed in XY or XZ; any other plane throws.
            var scaledMap = mapFunction(baseMap).Scale(CellSpacingFactor);

            switch (plane) {
                case MapPlane.XY:
                    this.map = scaledMap.To3DXY();
                    break;
                case MapPlane.XZ:
                    this.map = scaledMap.To3DXZ();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        #endregion


        #region Custom grid

        protected IGrid<TileCell, TPoint> GetCustomGrid() {
            CustomGridBuilder customGridBuilder = GetComponent<CustomGridBuilder>();

            if (customGridBuilder == null) {
                // Without a CustomGridBuilder on the same GameObject, an error is logged and null
                // is returned to the caller.
                Debug.LogError("You must attach a MonoBehaviour that inherits from <color=blue><b>CustomGridBuilder</b></color> to use a custom shape.", this);
                return null;
            }

            var grid = customGridBuilder.MakeGrid<TileCell, TPoint>();

            if (grid == null) {
                // The error is only logged, and the null grid is still returned.
                Debug.LogError("The custom grid builder returned null instead of a grid. Make sure it supports grids that take points f the correct type.", this);
            }

            return grid;
        }

        #endregion

        #region Color stuff       

        /// <summary>
        /// The "Reset" context menu item on the colors field calls this by name, restoring the
        /// default palette.
        /// </summary>
        private void ResetColors() {
            colors = Extensions.Internal.Utils.DefaultColors;
        }


        #endregion
    }
}

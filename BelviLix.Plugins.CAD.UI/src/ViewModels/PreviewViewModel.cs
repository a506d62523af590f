/*
 * Builds and shows a 3D preview of the current unit in a CAD graphics-system view. The constructor
 * creates the WinForms preview control, binds a GraphicsSystemPreview to its window handle and the
 * active document, and attaches the two. UpdatePreview clears the view and chooses one entity to
 * show. That is either the unit's existing drawing entity or a block reference to a block imported
 * from the unit's DXF file. It then adds coloured airflow arrows per connection and zooms to fit.
 * After the view's host reports PreviewViewLoaded, changing Ahu re-runs the update. Dispose
 * releases the preview and the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Welvidor.WPFAPI.ViewModels;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.CAD.Utils;
using BelviLix.Plugins.MagiCOM;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.Models.CustomerData;
using static BelviLix.Plugins.MagiDefines;

namespace BelviLix.Plugins.CAD.UI.ViewModels
{
    public class PreviewViewModel : VMBase
    {
        /// <summary>
        /// Renders into GraphicsPreviewControl's window. Dispose sets it to null, so UpdatePreview
        /// must not run after Dispose.
        /// </summary>
        private GraphicsSystemPreview graphicsPreview = null;
        private BelviLix.Plugins.CAD.UI.GraphicsSystemPreviewControl graphicsPreviewControl = null;
        /// <summary>
        /// This is the active document at construction, whose graphics the preview uses.
        /// UpdatePreview locks, transacts on and reads CurrentSpaceId from whichever document is
        /// active at that moment.
        /// </summary>
        private Document document = null;
        private PluginAhu ahu = null;
        /// <summary>
        /// Tracks entities this class created, the in-memory DXF block reference and the arrows, as
        /// distinct from entities read from the drawing.
        /// </summary>
        private HashSet<Entity> createdEntities = null;

        /// <summary>
        /// The lock is static, so updates from all preview instances run one at a time.
        /// </summary>
        private static readonly object updatePreviewLocker = new object();

        #region Constructor

        /// <summary>
        /// PreviewViewModel
        /// </summary>
        public PreviewViewModel()
        {
            // This stays false until PreviewView's host Loaded handler sets it. Until then the Ahu
            // setter only stores the unit.
            PreviewViewLoaded = false;
            createdEntities = new HashSet<Entity>();

            // Create graphics preview control for user control.
            // This is required to ensure that preview works in right way.
            GraphicsPreviewControl = new BelviLix.Plugins.CAD.UI.GraphicsSystemPreviewControl();
            // Reading Handle forces the control's window to be created, even before it is
            // parented. Init below therefore gets a real window handle, and the explicit size
            // keeps that window non-empty.
            GraphicsPreviewControl.Size = new System.Drawing.Size(100, 100);
            graphicsPreview = new GraphicsSystemPreview();
            document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            graphicsPreview.Init(document, GraphicsPreviewControl.Handle);
            GraphicsPreviewControl.SetGSPreview(graphicsPreview);

            // In the constructor ahu is still null, so this call returns at the cast check without
            // drawing anything.
            UpdatePreview();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Indicates is the preview view already loaded or not. If not then 
        /// UpdatePreview will lead GsPreview to crash.
        /// </summary>
        public bool PreviewViewLoaded
        {
            set; get;
        }


        /// <summary>
        /// Updates ahu which preview should be shown.
        /// </summary>
        public PluginAhu Ahu
        {
            get { return ahu; }
            set
            {
                // Assigning the same instance again does nothing, so a changed unit that keeps its
                // object identity needs an explicit UpdatePreview call.
                if (!ReferenceEquals(ahu, value))
                {
                    ahu = value;
                    if (PreviewViewLoaded)
                        UpdatePreview();
                }
            }
        }


        /// <summary>
        /// GraphicsPreviewControl
        /// </summary>
        public BelviLix.Plugins.CAD.UI.GraphicsSystemPreviewControl GraphicsPreviewControl
        {
            get { return graphicsPreviewControl; }
            set { graphicsPreviewControl = value; }
        }


        /// <summary>
        /// Cleans graphic preview resources.
        /// </summary>
        /// <returns></returns>
        public bool Dispose()
        {
            try
            {
                // The preview is released before the control whose window it draws into. If the
                // first call throws, the method returns false, and the control is neither disposed
                // nor cleared.
                graphicsPreview.Dispose();
                graphicsPreview = null;
                foreach (Entity createdEntity in createdEntities)
                    createdEntity.Dispose();
                createdEntities.Clear();

                GraphicsPreviewControl.Dispose();
                GraphicsPreviewControl = null;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Updates preview
        /// </summary>
        public void UpdatePreview()
        {
            lock (updatePreviewLocker)
            {
                // Only BaseBelviLixAhu units are drawn. For null or any other type the method
                // returns before erasing, so the previous picture stays.
                var ahu = this.ahu as BaseBelviLixAhu;
                if (ahu == null)
                    return;

                graphicsPreview.ErasePreview();
                // The block reference and arrows made for the previous picture are released.
                foreach (Entity createdEntity in createdEntities)
                    createdEntity.Dispose();
                createdEntities.Clear();
                graphicsPreview.SetVisualStyle(VisualStyleType.Wireframe3D);

                // Always reset entity with parameters which doesn't work odd below during creation reference entity.
                var doc = Autodesk.AutoCAD.ApplicationServices.Core.
                                Application.DocumentManager.MdiActiveDocument;
                // Changing the database from modeless UI code needs a document lock. The current
                // space is only read; the arrows are not appended to it.
                using (var docLock = doc.LockDocument())
                {
                    using (var tr = doc.TransactionManager.StartTransaction())
                    {
                        BlockTableRecord btr = tr.GetObject(doc.Database.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord;

                        Entity previewEntity = null;
                        // This value is used only when previewEntity is set, and every branch that
                        // sets previewEntity also sets this transform.
                        Matrix3d m = new Matrix3d();
                        // The unit's drawing entity is reused only when its handle is real and the
                        // action is UpdateReference or UpdateModification. Any other action takes
                        // the DXF branch, even with a real handle.
                        if (AcadHandlesList.IsRealAcadHandle(ahu.Handle) && (ahu.UpdateAction == UpdateActions.UpdateReference || ahu.UpdateAction == UpdateActions.UpdateModification))
                        {
                            var entity = tr.GetObject(ACADUtils.GetObjectId(ahu.Handle), OpenMode.ForRead);
                            if (entity is Entity)
                            {
                                previewEntity = entity as Entity;
                                var entityBlockReference = previewEntity as BlockReference;
                                if (entityBlockReference != null)
                                {
                                    // For a block reference, its own transform places the arrows
                                    // in the same coordinates as the drawn unit.
                                    m = entityBlockReference.BlockTransform;
                                    graphicsPreview.AddEntity(entityBlockReference);
                                }
                                else
                                {
                                    //Update transform
                                    var mcUtils = MagiCOM.MagiComUtils.GetMagiComUtilsInstance();
                                    // Other entity types take the unit's own transformation
                                    // matrix. Custom extents, when available, are mapped by that
                                    // same matrix into drawing coordinates and passed along with
                                    // the entity.
                                    m = ACADUtils.DotNetMatrixToAcadMatrix(ahu.GetTransformationMatrix());
                                    // Create custom extents
                                    Point3D minpoints = new Point3D();
                                    Point3D maxpoints = new Point3D();

                                    if (mcUtils.GetPartCustomExtents(ahu.Handle, ref minpoints, ref maxpoints))
                                    {

                                        minpoints = ahu.GetTransformationMatrix().Transform(minpoints);
                                        maxpoints = ahu.GetTransformationMatrix().Transform(maxpoints);
                                        graphicsPreview.AddEntity(previewEntity, minpoints, maxpoints);
                                    }
                                    else
                                    {
                                        graphicsPreview.AddEntity(previewEntity);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The DXF branch needs a file name and a non-database product.
                            // Otherwise previewEntity stays null and no arrows or zoom follow,
                            // leaving the view erased.
                            if (!string.IsNullOrEmpty(ahu.DxfFileName) && !ahu.IsMcDatabaseProduct)
                            {
                                string preferredBlockName = ACADUtils.GetSafeBlockNameFromDxfFileName(ahu.DxfFileName);
                                // A block already in the drawing with the derived name is reused.
                                // It is replaced by a fresh DXF insertion only if this unit has
                                // not had its block created yet.
                                string blockHandle = ACADUtils.FindBlockByName(preferredBlockName);

                                if (!ahu.DxfBlockCreatedOnce)
                                {
                                    // The DXF is read from the customer application's temporary
                                    // file location, not from the bare stored name.
                                    string validDxfName = CustomerSpecificData.GetApplicationTempFilePath(ahu.DxfFileName);
                                    blockHandle = ACADUtils.InsertDxfBlock(validDxfName, preferredBlockName);
                                }

                                // If neither the lookup nor the insertion gave a real handle,
                                // nothing is drawn.
                                if (AcadHandlesList.IsRealAcadHandle(blockHandle))
                                {
                                    // The reference sits at the origin with default scale and
                                    // rotation and is not added to any space. It exists only for
                                    // the preview, and arrows are built in the block's own
                                    // coordinates.
                                    BlockReference blockRef = new BlockReference(new Point3d(0, 0, 0), ACADUtils.GetObjectId(blockHandle));
                                    m = blockRef.BlockTransform;

                                    previewEntity = blockRef;

                                    createdEntities.Add(previewEntity);
                                    graphicsPreview.AddEntity(previewEntity);
                                    // The unit's handle becomes the handle of the block
                                    // definition, since the reference has none in the database.
                                    // The flag makes later updates reuse that block by name.
                                    ahu.Handle = blockRef.BlockId.Handle.ToString();
                                    ahu.DxfBlockCreatedOnce = true;
                                }
                            }
                        }

                        // Arrows and zoom need both a chosen entity and a current space that
                        // opened as a BlockTableRecord.
                        if (previewEntity != null && btr != null)
                        {
                            // Customer colours for the four duct system types go to
                            // CreateAirflowArrows, where a null colour, as for a unit without
                            // customer data, falls back to the default for that system type.
                            List<Entity> arrows = CreateAirflowArrows(m,
                                ahu.CustomerData?.SupplySystemColor,
                                ahu.CustomerData?.OutdoorSystemColor,
                                ahu.CustomerData?.ExtractSystemColor,
                                ahu.CustomerData?.ExhaustSystemColor);

                            foreach (Entity arrow in arrows)
                            {
                                createdEntities.Add(arrow);
                                // Each arrow is tracked before it is added to the preview; it
                                // stays out of the drawing.
                                graphicsPreview.AddEntity(arrow);
                            }

                            // Set viewing direction and make graphic view look to all entities zoomed in.
                            graphicsPreview.SetView(new Vector3D(0, -1, 0));
                            graphicsPreview.ZoomExtents();
                            graphicsPreview.ZoomView(0.8);
                        }

                        // The commit also runs when nothing was found, so any inserted block
                        // persists beyond this transaction.
                        tr.Commit();
                    }
                }

                // Refresh view if system has been already dragged.
                graphicsPreview.RefreshView();
            }
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Calls ACADUtils.CreateArrow once per connection of the current unit, and that call adds
        /// its entities to the shared list by ref. Every arrow uses the fixed size 500, the block
        /// transform and a colour resolved per connection.
        /// </summary>
        private List<Entity> CreateAirflowArrows(Matrix3d blockTransform, Color? supplySystem = null, Color? outdoorSystem = null, Color? extractSystem = null, Color? exhaustSystem = null)
        {
            var arrows = new List<Entity>();

            // This reads the ahu field, not UpdatePreview's cast local, and returns an empty list
            // when no unit is set.
            if (ahu == null)
            {
                return arrows;
            }

            double height = 500;
            // The CAD matrix is converted to the WPF Matrix3D type that UpdateWCS accepts. Each
            // connection is updated with it before its Position, Direction and Normal are read.
            Matrix3D m = ACADUtils.AcadMatrixToDotNetMatrix(blockTransform);

            foreach (BelviLixAhuConnection connection in ahu.Connections)
            {
                connection.UpdateWCS(m, false);
                // The default colour comes from the system type. Duct connections may override it
                // with customer colours, with RETURN taking the extract colour. Other system types
                // and non-duct connections keep the default.
                Color color = MagiDefines.GetSystemColor(connection.GetSystemTypeEWA());

                if (connection.IsDuctConnection())
                {
                    switch (connection.GetSystemTypeEWA())
                    {
                        case EWA_SystemType.OUTDOOR:
                            color = outdoorSystem ?? MagiDefines.GetSystemColor(connection.GetSystemTypeEWA());
                            break;
                        case EWA_SystemType.SUPPLY:
                            color = supplySystem ?? MagiDefines.GetSystemColor(connection.GetSystemTypeEWA());
                            break;
                        case EWA_SystemType.RETURN:
                            color = extractSystem ?? MagiDefines.GetSystemColor(connection.GetSystemTypeEWA());
                            break;
                        case EWA_SystemType.EXHAUST:
                            color = exhaustSystem ?? MagiDefines.GetSystemColor(connection.GetSystemTypeEWA());
                            break;
                    }
                }

                // The RGB colour becomes a CAD colour index. The flow-inside flag is passed only
                // for full units; for components it is always false.
                ACADUtils.CreateArrow(ref arrows, connection.Position, connection.Direction, connection.Normal, height, ACADUtils.GetACADColorIndexFromRGB(color), connection.IsFlowInsideUnit() && !ahu.IsComponent);
            }
            return arrows;
        }

        #endregion
    }
}

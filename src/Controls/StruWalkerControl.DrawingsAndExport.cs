/*
 * Loads model files into the control, and exports the loaded document as CAD-interface XML or
 * STRUMX. It also queries and changes the current selection, CAM files, fittings, assembly GUIDs
 * and weld data. Loading picks a loader by file extension, and for some extensions by checking the
 * file's content. The interface XML is built as one Document node holding one Model node per
 * model, each with its Entity nodes then its Assembly nodes. Entity and assembly indexes are
 * document-wide: each model's local positions are shifted by the counts of all earlier models, and
 * cross-references use those shifted numbers. Clash-note editing shares mActiveClashResult and a
 * lazily created edit control between starting and finishing an edit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.IO;

using TALLENEX.Shared;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Graphics3D.Primitives;
using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.ModelObjects.PieceImplementations;

using TALLENEX.Applications.StruWalker.Core;
using TALLENEX.Applications.StruWalker.Export;
using TALLENEX.Applications.StruWalker.Controls.AWS;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.Cell_Beam;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using System.Text.RegularExpressions;

namespace TALLENEX.Applications.StruWalker.Controls
{
    /// <summary>
    /// Graphical control for displaying 3D model tree
    /// </summary>
    public partial class StruWalkerControl : BaseControl, IUnitsProvider
    {
        /// <summary>
        /// Opens or imports a file by choosing a loader from its extension. Except for the
        /// unrecognised-extension message, no branch handles failure here; errors and progress are
        /// left to the chosen loader.
        /// </summary>
        public void LoadDocument(string filename, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling, ImportSelectionResult selectionResult)
        {
            // The extension is lowercased so ".STP" and ".stp" reach the same case, but the
            // ".i.dgn" test below works on the unchanged file name.
            string ext = Path.GetExtension(filename).ToLower();
            // The file is added to the most-recent list before any loader runs, so it is listed
            // even when its extension is rejected or its load fails.
            AddToMostRecent(filename);

            switch (ext)
            {
                case ".bswx":
                    LoadDocumentFromFile(filename, importToExistingDocument, waitUntilFinished, false, selectionResult);
                    break;
                case ".bsw":
                    LoadDocumentFromBsw(filename, importToExistingDocument, waitUntilFinished, false, selectionResult);
                    break;
                case ".wrl":
                    LoadDocumentFromVrml(filename, null, importToExistingDocument, 1.0, waitUntilFinished, false, selectionResult);
                    break;
                case ".stp":
                case ".step":
                    // Both extensions share one content check, which decides between two loaders
                    // for the same suffix.
                    if (CheckCIS2File(filename))
                        LoadDocumentFromCis2(filename, importToExistingDocument, waitUntilFinished, false);
                    else
                        LoadDocumentFromSTEP(filename, importToExistingDocument, waitUntilFinished, false);
                    break;
                case ".ifc":
                    LoadDocumentFromIFC(filename, importToExistingDocument, waitUntilFinished, false);
                    break;
                case ".xml":
                    // Three loaders share the .xml extension. The first two content checks are
                    // tried in order, and any file that passes neither goes to the last loader
                    // without a further check.
                    if (CheckSD2File(filename))
                        LoadDocumentFromSdsXml(filename, importToExistingDocument, waitUntilFinished, false);
                    else if (CheckBocadFile(filename))
                        LoadDocumentFromBocadXml(filename, importToExistingDocument, waitUntilFinished, false);
                    else
                        LoadDocumentFromMbsXml(filename, importToExistingDocument, waitUntilFinished, false);
                    break;
                case ".igs":
                case ".iges":
                    LoadDocumentFromIGES(filename, importToExistingDocument, waitUntilFinished, false);
                    break;
                case ".dgn":
                    // Only names ending exactly in ".i.dgn" are loaded. Any other .dgn file leaves
                    // this case with no load and no message.
                    if (filename.EndsWith(".i.dgn"))
                        LoadDocumentFromIModel(filename, importToExistingDocument, waitUntilFinished, false);
                    break;
                case ".dxf":
                case ".dwg":
                    LoadDocumentFromOpenDWG(filename, importToExistingDocument, waitUntilFinished, false);
                    break;
                case ".gtcx":
                case ".smlx":
                    LoadDocumentFromGtc(filename, importToExistingDocument, waitUntilFinished, false);
                    break;
                default:
                    // The unrecognised extension is appended to the caption text, so the user
                    // sees, for example, the caption followed by ".txt".
                    MessageBox.Show(TALLENEX.Shared.StruCad.StruCadSystemStrings.UnrecognisedFileExtensionCaption + ext,
                        TALLENEX.Shared.StruCad.StruCadSystemStrings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }

            //remember save location for next time ExportCADFiles called
            mInitialSaveDirectory = Path.GetDirectoryName(filename);
        }

        #region Licensing

        /// <summary>
        /// Returns whatever state the license check reports for the given key; this control keeps
        /// no license state of its own.
        /// </summary>
        public LicenseChecker.LicenseState UnlockStruWalker(string licenseKey)
        {
            return LicenseChecker.PerformLicenseChecks(licenseKey);
        }
        #endregion

        /// <summary>
        /// Stops at the first model that holds drawings or CAM files. A document with no models
        /// gives false.
        /// </summary>
        public bool CheckForStoredDrawingsAndCamFiles()
        {
            foreach (StruWalkerModel model in mStruWalkerDocument.Models)
            {
                if (model.ModelContainsDrawings() || model.ModelContainsCamFiles())
                    return true;
            }
            return false;
        }

        public void ClearSelection()
        {
            // Order matters: selection is cleared first, then the view repaints without
            // highlights, and listeners are told last so they read the cleared state.
            mStruWalkerDocument.DeselectAllEntities();
            mView3DControl.Invalidate();
            OnSelectionChanged();
        }

        /// <summary>
        /// True as soon as one selected body has a non-empty "CamFile" attribute. A body that has
        /// the attribute with an empty value does not count.
        /// </summary>
        public bool SelectionContainsCamFiles()
        {
            bool containsCamFiles = false;
            // Reused by reference across bodies. The empty check below stops a leftover value from
            // an earlier body counting when the attribute is blank.
            string camFile = null;
            foreach (Body body in GetSelectedBodies())
            {
                if (body.GetAttribute("CamFile", ref camFile) && !string.IsNullOrEmpty(camFile))
                {
                    containsCamFiles = true;
                    break;
                }
            }
            return containsCamFiles;
        }

        /// <summary>
        /// The container maps the requested CAM file names to paths it extracts. Each path is then
        /// shown on its own.
        /// </summary>
        private void ShowCamFiles(CamFileContainer container, List<string> camFiles)
        {
            foreach (string camFilePath in container.ExtractCamFiles(camFiles))
            {
                ShowCam(camFilePath);
            }
        }

        /// <summary>
        /// A parent form that implements the form interface takes priority. The ShowCamFile event
        /// is raised only when there is no such form, and if neither exists the path is ignored.
        /// </summary>
        private void ShowCam(string path)
        {
            IStruWalkerFormInterface form = ParentForm as IStruWalkerFormInterface;
            if (form != null)
            {
                form.ShowCamFile(path);
                return;
            }

            if (ShowCamFile != null)
            {
                ShowCamFile(this, new LoadFileEventArgs(path));
            }
        }

        /// <summary>
        /// CAM names are gathered per model because each model has its own container to extract
        /// them from. A model with no selected CAM bodies is still passed an empty list.
        /// </summary>
        public void ShowSelectedCamFiles()
        {
            string camFile = null;
            foreach (StruWalkerModel model in mStruWalkerDocument.Models)
            {
                List<string> camFiles = new List<string>();
                foreach (Body body in model.GetSelectedBodies())
                {
                    if (body.GetAttribute("CamFile", ref camFile))
                        camFiles.Add(camFile);
                }
                ShowCamFiles(model.CamFileContainer, camFiles);
            }
        }

        /// <summary>
        /// Looks through the child entities of every selected entity for a fitting whose ownership
        /// is Shop. Both loops stop at the first match.
        /// </summary>
        public bool SelectionHasShoppedFittings()
        {
            bool hasShoppedFittings = false;
            Fitting.OwnershipType ownership = default(Fitting.OwnershipType);
            foreach (Entity entity in GetSelectedEntities())
            {
                foreach (Entity childEntity in entity.GetChildEntities(true))
                {
                    // The entity's own attribute is checked first. Because of the short-circuit,
                    // the body's attribute is read only when the entity has none.
                    if (childEntity.GetAttribute("Ownership", ref ownership) || childEntity.Body.GetAttribute("Ownership", ref ownership))
                    {
                        if (ownership == Fitting.OwnershipType.Shop)
                        {
                            hasShoppedFittings = true;
                            break;
                        }
                    }
                }
                if (hasShoppedFittings)
                    break;
            }
            return hasShoppedFittings;
        }

        /// <summary>
        /// Only raises TaskUpdated with the task. Bringing the task into view is left to whoever
        /// handles the event.
        /// </summary>
        public void BringTaskIntoView(Infragistics.Win.UltraWinSchedule.Task task)
        {
            if (TaskUpdated != null)
            {
                TaskUpdated(this, new TaskEventArgs(task));
            }
        }

        /// <summary>
        /// Builds a box from the origins of all clip planes, enabled or not. When there are no clip
        /// planes the box stays undefined and the passed-in box is returned instead.
        /// </summary>
        private Box CalculateClippedBox(Box transformedBox)
        {
            Box clipBox = new Box();

            foreach (ClipPlane clip in mStruWalkerDocument.ClipPlanes)
            {
                clipBox.Expand(clip.Origin);
            }

            if (clipBox.IsDefined)
                return clipBox;

            return transformedBox;
        }

        /// <summary>
        /// Fits the camera to the world-space bounds of every entity that is not hidden and not cut
        /// away by an enabled clip plane.
        /// </summary>
        public void FitViewToTransformedClippedBox()
        {
            Box viewBox = new Box();

            // A deferred query, so the enabled filter is applied again for each entity tested
            // below.
            IEnumerable<ClipPlane> clipPlanes = mStruWalkerDocument.ClipPlanes.Where(x => x.Enabled);
            foreach (StruWalkerModel model in mStruWalkerDocument.Models)
            {
                IEnumerable<Entity> unHiddenEntities = model.Entities.Where(x => !x.Hidden);

                foreach (Entity entity in unHiddenEntities)
                {
                    bool bodyIsClipped = false;

                    foreach (ClipPlane clip in clipPlanes)
                    {
                        Plane plane = clip.Plane;
                        // The bounding-box centre is moved into world space before the test. A
                        // negative distance puts the centre on the clipped side, so the whole
                        // entity is left out, even if part of it is still visible.
                        bodyIsClipped = plane.DistanceToPoint(model.ModelTransform * entity.BoundingBox.Centre) < 0;
                        if (bodyIsClipped)
                            break;
                    }

                    if (!bodyIsClipped)
                        viewBox.Expand(entity.BoundingBox.GetTransformedBox(model.ModelTransform));
                }
            }

            // Fit the resulting box to the current view, animating the fit depending on a user 
            // option which is currently being stored in a static field. 
            mView3DControl.Camera.FitBox(viewBox, AnimateViews);
            // Invalidate forces a repaint so the new camera position is drawn.
            mView3DControl.Invalidate();
        }

        #region GoogleEarth KMZ

        public void ExportDocumentToKMZ()
        {
            // The exporter receives the control as well as the document, while the STRUMX exporter
            // below receives only the document.
            var exportAction = new GoogleEarthExport(this, mStruWalkerDocument);
            exportAction.ExportDocument();
        }

        #endregion

        #region STRUMX

        /// <summary>
        /// This overload lets the exporter run its own output flow. The overload below passes a
        /// fixed path instead.
        /// </summary>
        public void ExportDocumentToSTRUMX()
        {
            var exportAction = new StrumxExporter(mStruWalkerDocument);
            exportAction.ExportDocument();
        }

        public void ExportDocumentToSTRUMX(string FilePath, bool OverrideExisting = true)
        {
            var exportAction = new StrumxExporter(mStruWalkerDocument);
            exportAction.ExportDocument(FilePath, OverrideExisting);
        }

        #endregion

        #region CAD Interface

        /// <summary>
        /// Export the cad interface for this session.
        /// </summary>
        /// <param name="outputFileName">The path to output the CAD interface.</param>
        /// <returns>True if successful.</returns>
        public bool ExportCadInterfaceXML(string outputFileName)
        {
            // Any exception from building or saving the XML becomes false. The exception itself is
            // dropped, so callers cannot tell why it failed.
            bool isSuccess = true;

            try
            {
                XmlDocument document = GetCadInterfaceXML();
                document.Save(outputFileName);
            }
            catch (Exception)
            {
                isSuccess = false;
            }

            return isSuccess;
        }

        /// <summary>
        /// Produces a STRUMX file at the given path. Any exception gives false.
        /// </summary>
        public bool ExportStrumxDocument(string outputFileName)
        {
            try
            {
                XmlDocument document = GetCadInterfaceXML();
                document.Save(outputFileName);

                if (mStruWalkerDocument != null)
                {
                    // File.OpenWrite does not truncate an existing file. Deleting it first stops a
                    // shorter STRUMX stream from leaving the tail of the XML saved just above.
                    if (File.Exists(outputFileName))
                        File.Delete(outputFileName);

                    using (FileStream fileStream = File.OpenWrite(outputFileName))
                    {
                        StrumxExporter.WriteTo(mStruWalkerDocument, fileStream);
                    }
                }

                return true;
            }
            catch (Exception)
            {

            }

            // Reached only when an exception was caught above.
            return false;
        }

        /// <summary>
        /// Gets the CAD Interface XML.
        /// </summary>
        /// <returns>XML document for interface.</returns>
        public XmlDocument GetCadInterfaceXML()
        {
            // With no document or no models, the returned document has no root element, and
            // GetCadInterfaceXMLString then yields an empty string.
            XmlDocument doc = new XmlDocument();

            if (mStruWalkerDocument != null && mStruWalkerDocument.Models.Count > 0)
            {
                XmlNode documentNode = doc.CreateNode(XmlNodeType.Element, "Document", string.Empty);
                XmlAttribute documentFileVersion = doc.CreateAttribute("DocumentFileVersion");
                documentFileVersion.Value = mStruWalkerDocument.DocumentFileVersion.ToString();
                documentNode.Attributes.Append(documentFileVersion);
                XmlAttribute originalFileVersion = doc.CreateAttribute("OriginalFileVersion");
                originalFileVersion.Value = mStruWalkerDocument.OriginalFileVersion.ToString();
                documentNode.Attributes.Append(originalFileVersion);

                // These running totals turn per-model positions into document-wide indexes. For
                // example, with models of 5 and 3 entities, the second model's entities are
                // numbered 5 to 7.
                int docEntityIndex = 0;
                int docAssemblyIndex = 0;

                //Create a new Model, Assembly & Entity node for each model, assembly & entity.
                foreach (StruWalkerModel model in mStruWalkerDocument.Models)
                {
                    XmlNode modelNode = doc.CreateNode(XmlNodeType.Element, "Model", string.Empty);
                    XmlAttribute modelIndexAttribute = doc.CreateAttribute("Index");
                    // The Index is the model's position in the document's list, and entities and
                    // assemblies reuse it as ParentModelIndex.
                    modelIndexAttribute.Value = mStruWalkerDocument.Models.IndexOf(model).ToString();
                    modelNode.Attributes.Append(modelIndexAttribute);
                    XmlAttribute modelNameAttribute = doc.CreateAttribute("Name");
                    modelNameAttribute.Value = model.Name;
                    modelNode.Attributes.Append(modelNameAttribute);
                    XmlAttribute modelSourceAttribute = doc.CreateAttribute("Source");
                    modelSourceAttribute.Value = model.Source.ToString();
                    modelNode.Attributes.Append(modelSourceAttribute);
                    XmlAttribute modelGUID = doc.CreateAttribute("Guid");
                    modelGUID.Value = model.Identifier;
                    modelNode.Attributes.Append(modelGUID);

                    // Both helpers receive the offsets before they are advanced, so this model's
                    // numbering starts right after the previous models. Entity nodes are appended
                    // before assembly nodes in each Model node.
                    AddEntitiesXML(doc, modelNode, model, docEntityIndex, docAssemblyIndex);
                    AddAssembliesXML(doc, modelNode, model, docEntityIndex, docAssemblyIndex);

                    // Advanced only after both helpers ran, because assemblies refer to the same
                    // entity numbering that the entities received.
                    docEntityIndex += model.Entities.Count;
                    docAssemblyIndex += model.Assemblies.Count;

                    documentNode.AppendChild(modelNode);
                }

                doc.AppendChild(documentNode);
            }
            return doc;
        }

        /// <summary>
        /// Writes one Entity node per entity with its document-wide index, its parent references,
        /// and one XML attribute per attribute definition of the model. Definitions the entity does
        /// not set still get a placeholder value, so an entity's node lists the model's attribute
        /// names whether or not it sets them.
        /// </summary>
        private void AddEntitiesXML(XmlDocument document, XmlNode modelNode, StruWalkerModel model, int entityIndexOffset, int assemblyIndexOffset)
        {
            foreach (Entity entity in model.Entities)
            {
                //ties the attribute values to the respective attribute store
                var entityNode = document.CreateNode(XmlNodeType.Element, "Entity", string.Empty);
                XmlAttribute entityIndexAttribute = document.CreateAttribute("Index");
                // The position in this model plus the offset. For example, with an offset of 5,
                // the entity at position 2 gets Index 7.
                entityIndexAttribute.Value = (model.Entities.IndexOf(entity) + entityIndexOffset).ToString();
                entityNode.Attributes.Append(entityIndexAttribute);

                XmlAttribute entityModelIndexAttribute = document.CreateAttribute("ParentModelIndex");
                entityModelIndexAttribute.Value = mStruWalkerDocument.Models.IndexOf(entity.ParentModel).ToString();
                entityNode.Attributes.Append(entityModelIndexAttribute);

                if (entity.ParentAssembly != null)
                {
                    XmlAttribute entityAssemblyIndexAttribute = document.CreateAttribute("ParentAssemblyIndex");
                    // Assembly references use the same shifted numbering that AddAssembliesXML
                    // writes, so the two kinds of node can be matched by index.
                    entityAssemblyIndexAttribute.Value = (model.Assemblies.IndexOf(entity.ParentAssembly) + assemblyIndexOffset).ToString();
                    entityNode.Attributes.Append(entityAssemblyIndexAttribute);
                }

                if (entity.ParentEntity != null)
                {
                    XmlAttribute entityParentEntityAttribute = document.CreateAttribute("ParentEntityIndex");
                    entityParentEntityAttribute.Value = (model.Entities.IndexOf(entity.ParentEntity) + entityIndexOffset).ToString();
                    entityNode.Attributes.Append(entityParentEntityAttribute);
                }

                // Records the cleaned names already written for this entity. Note that the lookup
                // is made with the name before regex cleaning, while the cleaned name is what gets
                // stored.
                HashSet<string> unassignedattributeHash = new HashSet<string>();
                foreach (var attribute in model.AttributeDefinitions)
                {
                    object attributeValue = null;
                    // Spaces are stripped before anything else, so "Part Mark" becomes "PartMark".
                    string name = attribute.Name.Replace(" ", string.Empty);
                    // GetAttribute decides between the assigned branch, which writes the stored
                    // value, and the placeholder branch.
                    if (entity.GetAttribute(attribute, ref attributeValue)) // check current attribute scope, entity scope
                    {
                        if (!unassignedattributeHash.Contains(name)) // keep the xml attribute name unique
                        {
                            //Cleans the string argument of symbols and only allows alphanumeric and underscores.
                            name = Regex.Replace(name, @"[^a-zA-Z0-9_]", string.Empty);
                            //Removes any leading digits.
                            name = Regex.Replace(name, @"^[\d-]*\s*", string.Empty);

                            // XML attribute names must be valid names. After cleaning, "3D View#"
                            // becomes "DView", because the space, the symbol and the leading digit
                            // are all removed.
                            XmlAttribute attributeNode = document.CreateAttribute(name);
                            if (attribute.DataType == typeof(List<int>))
                            {
                                // Integer lists are written as comma-separated text, so [1, 2, 3]
                                // becomes "1,2,3".
                                List<string> convertedValueList = new List<string>((attributeValue as System.Collections.IList).Cast<object>().Select(obj => obj.ToString()).ToList());
                                string attributeValueString = string.Join(",", convertedValueList.Select(n => n).ToArray());
                                attributeNode.Value = attributeValueString;
                            }
                            else if (attribute.DataType == typeof(Dictionary<int, InfillType>))
                            {
                                System.Collections.IDictionary selectedAttributeValues = (System.Collections.IDictionary)attributeValue;
                                List<string> convertedValueList = new List<string>();

                                foreach (var key in selectedAttributeValues.Keys)
                                {
                                    CellType convertedCellType;
                                    // Each dictionary value is re-read as a CellType through its
                                    // text form. Entries that do not parse are dropped, and the
                                    // rest are written as "key:CellType" pairs joined by commas.
                                    if (Enum.TryParse(selectedAttributeValues[key].ToString(), out convertedCellType))
                                    {
                                        var value = key + ":" + convertedCellType.ToString();
                                        convertedValueList.Add(value);
                                    }
                                }

                                string attributeValueString = string.Join(",", convertedValueList.Select(n => n).ToArray());
                                attributeNode.Value = attributeValueString;
                            }
                            else
                            {
                                attributeNode.Value = attributeValue.ToString();
                            }

                            // XmlAttributeCollection.Append replaces any attribute of the same
                            // name already on the node, so the later value wins.
                            entityNode.Attributes.Append(attributeNode);
                            unassignedattributeHash.Add(name);
                        }
                    }
                    else // unassigned attribute
                    {
                        if (!unassignedattributeHash.Contains(name)) // keep the xml attribute name unique
                        {
                            name = Regex.Replace(name, @"[^a-zA-Z0-9_]", string.Empty);
                            name = Regex.Replace(name, @"^[\d-]*\s*", string.Empty);
                            // Unlike the assigned branch, a placeholder never replaces an
                            // attribute already written under the same cleaned name.
                            if (entityNode.Attributes.GetNamedItem(name) == null)
                            {
                                if (attribute.DataType == typeof(Int32) ||
                                    attribute.DataType == typeof(Boolean))
                                {
                                    XmlAttribute attributeNode = document.CreateAttribute(name);
                                    // Integer and boolean definitions with no value are written as
                                    // "0".
                                    attributeNode.Value = "0";
                                    entityNode.Attributes.Append(attributeNode);
                                }
                                else if (attribute.DataType == typeof(Double) ||
                                    attribute.DataType == typeof(float) ||
                                    attribute.DataType == typeof(Length) ||
                                    attribute.DataType == typeof(Area) ||
                                    attribute.DataType == typeof(Volume) ||
                                    attribute.DataType == typeof(Mass))
                                {
                                    XmlAttribute attributeNode = document.CreateAttribute(name);
                                    // Formatting 0.0 gives "0", so floating and unit-based
                                    // definitions also get "0", the same text as integers.
                                    attributeValue = 0.0; // assign value 0.0 by default
                                    attributeNode.Value = attributeValue.ToString();
                                    entityNode.Attributes.Append(attributeNode);
                                }
                                else
                                {
                                    XmlAttribute attributeNode = document.CreateAttribute(name);
                                    // Every other type, such as strings and enums, gets an empty
                                    // value.
                                    attributeNode.Value = string.Empty;
                                    entityNode.Attributes.Append(attributeNode);
                                }
                                unassignedattributeHash.Add(name);
                            }
                        }
                    }
                }
                modelNode.AppendChild(entityNode);
            }
        }

        /// <summary>
        /// Writes one Assembly node per assembly with its document-wide index, its parent
        /// references, the indexes of its entities, and only the attributes set on it. Unlike
        /// entities, assemblies get no placeholders.
        /// </summary>
        private void AddAssembliesXML(XmlDocument document, XmlNode modelNode, StruWalkerModel model, int entityIndexOffset, int assemblyIndexOffset)
        {
            foreach (Assembly assembly in model.Assemblies)
            {
                //ties the attribute values to the respective attribute store
                var assemblyNode = document.CreateNode(XmlNodeType.Element, "Assembly", string.Empty);
                XmlAttribute assemblyIndexAttribute = document.CreateAttribute("Index");
                // Shares the offset numbering that entities use for ParentAssemblyIndex, so the
                // indexes on both sides refer to the same node.
                assemblyIndexAttribute.Value = (model.Assemblies.IndexOf(assembly) + assemblyIndexOffset).ToString();
                assemblyNode.Attributes.Append(assemblyIndexAttribute);

                XmlAttribute assemblyModelIndexAttribute = document.CreateAttribute("ParentModelIndex");
                assemblyModelIndexAttribute.Value = mStruWalkerDocument.Models.IndexOf(assembly.ParentModel).ToString();
                assemblyNode.Attributes.Append(assemblyModelIndexAttribute);

                //Parent Reference
                if (assembly.ParentAssembly != null)
                {
                    XmlAttribute assemblyParentParentAssemblyAttribute = document.CreateAttribute("ParentAssemblyIndex");
                    assemblyParentParentAssemblyAttribute.Value = (model.Assemblies.IndexOf(assembly.ParentAssembly) + assemblyIndexOffset).ToString();
                    assemblyNode.Attributes.Append(assemblyParentParentAssemblyAttribute);
                }

                //Child References
                var assemblyEntityIndexes = string.Empty;

                // Builds a comma list of shifted entity indexes. For example, with an offset of 10
                // and entities at positions 0 and 3, the list is "10,13". With no entities it
                // stays empty.
                for (int i = 0; i < assembly.Entities.Count; i++)
                {
                    if (assemblyEntityIndexes == string.Empty)
                    {
                        assemblyEntityIndexes = (model.Entities.IndexOf(assembly.Entities[i]) + entityIndexOffset).ToString();
                    }
                    else
                    {
                        assemblyEntityIndexes += "," + (model.Entities.IndexOf(assembly.Entities[i]) + entityIndexOffset);
                    }
                }

                XmlAttribute entityEntityIndexes = document.CreateAttribute("EntityIndexes");
                entityEntityIndexes.Value = assemblyEntityIndexes.ToString();
                assemblyNode.Attributes.Append(entityEntityIndexes);

                //Attributes For Assemblies

                HashSet<string> unassignedattributeHash = new HashSet<string>();
                // Only the attributes stored on the assembly are listed. The name is built from
                // the key's definition name and cleaned the same way as for entities.
                foreach (var attribute in assembly.Attributes)
                {
                    var name = attribute.Key.Name.Replace(" ", string.Empty);
                    if (!unassignedattributeHash.Contains(name)) // keep the xml attribute name unique
                    {
                        //Cleans the string argument of symbols and only allows alphanumeric and underscores.
                        name = Regex.Replace(name, @"[^a-zA-Z0-9_]", string.Empty);
                        //Removes any leading digits.
                        name = Regex.Replace(name, @"^[\d-]*\s*", string.Empty);

                        XmlAttribute attributeNode = document.CreateAttribute(name);
                        // Every value is written through ToString, with no special formatting for
                        // lists or dictionaries as there is for entities.
                        attributeNode.Value = attribute.Value.ToString();
                        assemblyNode.Attributes.Append(attributeNode);
                        unassignedattributeHash.Add(name);
                    }
                }

                modelNode.AppendChild(assemblyNode);
            }
        }

        /// <summary>
        /// Serialises the whole interface document without an XML declaration. With no models this
        /// is an empty string.
        /// </summary>
        public string GetCadInterfaceXMLString()
        {
            return GetCadInterfaceXML().InnerXml;
        }
    
        /// <summary>
        /// Only design models have a mark attribute, so every other source gives null, and callers
        /// skip those models.
        /// </summary>
        private string GetModelMarkAttributeKey(StruWalkerModel model)
        {
            switch (model.Source)
            {
                case StruWalkerModel.ModelSource.Design: return "Mark";
            }
            return null;
        }

        /// <summary>
        /// Design and detail models keep their GUIDs under different attribute names. Any other
        /// source gives null, and callers treat that as "cannot match".
        /// </summary>
        private string GetModelGUIDAttributeKey(StruWalkerModel model)
        {
            switch (model.Source)
            {
                case StruWalkerModel.ModelSource.Design: return "GUID";
                case StruWalkerModel.ModelSource.Detail: return "Manufacturing GUID";
            }
            return null;
        }

        /// <summary>
        /// Matches the GUID without regard to case, by lowercasing both sides. It is false when the
        /// model's source has no GUID attribute.
        /// </summary>
        public bool VerifyAssemblyGuidExists(string guidToFilter, StruWalkerModel model)
        {
            var guidAttributeKey = GetModelGUIDAttributeKey(model);
            if (string.IsNullOrWhiteSpace(guidAttributeKey))
                return false;

            foreach (var assembly in model.Assemblies)
            {
                var guidValue = string.Empty;
                if (assembly.GetAttribute(guidAttributeKey, ref guidValue) && guidToFilter.ToLower() == guidValue.ToLower())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets face and edge transparency to zero on all of the model's entities. It then applies
        /// face 178 and edge 128 to the first assembly whose GUID matches without regard to case,
        /// including its nested assemblies, and refits the view.
        /// </summary>
        public void FilterToAssemblyByGuid(string guidToFilter, StruWalkerModel model)
        {
            var guidAttributeKey = GetModelGUIDAttributeKey(model);
            // Returning here leaves appearance and view untouched for models with no GUID
            // attribute.
            if (string.IsNullOrWhiteSpace(guidAttributeKey))
                return;
            //reset appearance to default
            model.Entities.ToList().ForEach(entity => entity.Transparency = entity.EdgeTransparency = 0);
            foreach (var assembly in model.Assemblies)
            {
                var guidValue = string.Empty;
                if (assembly.GetAttribute(guidAttributeKey, ref guidValue) && guidToFilter.ToLower() == guidValue.ToLower())
                {
                    //modify transparency
                    RecursivelyApplyAssemblyAppearance(assembly, 178, 128);
                    // Only the first matching assembly is changed.
                    break;
                }
            }
            // The fit covers every unhidden, unclipped entity, not just the filtered assembly,
            // because transparency does not hide entities.
            FitViewToTransformedClippedBox();
        }

        /// <summary>
        /// Child assemblies are handled before this assembly's own entities, and recursion reaches
        /// each level of nesting. Each entity gets the same face and edge values.
        /// </summary>
        private void RecursivelyApplyAssemblyAppearance(Assembly assembly, byte faceTransparency, byte edgeTransparency)
        {
            foreach (var childAssembly in assembly.GetChildAssemblies(false))
            {
                RecursivelyApplyAssemblyAppearance(childAssembly, faceTransparency, edgeTransparency);
            }
            
            foreach (var entity in assembly.Entities)
            {
                entity.Transparency = faceTransparency;
                entity.EdgeTransparency = edgeTransparency;
            }
        }

        /// <summary>
        /// Returns weld details for the first assembly, in the first model that has one, whose mark
        /// exactly matches (case-sensitive). It returns null when no assembly matches, and an empty
        /// list when the matching assembly has no welds.
        /// </summary>
        public List<Dictionary<string, object>> GetMarkWeldData(string mark)
        {
            bool found = false;
            var result = new List<Dictionary<string, object>>();
            foreach (var model in mStruWalkerDocument.Models)
            {
                var markAttributeName = GetModelMarkAttributeKey(model);
                // Only models whose source defines a mark attribute, which means design models,
                // are searched.
                if (markAttributeName != null)
                {
                    var markAttributeDef = model.GetAttributeDefinitionByName(markAttributeName);
                    object value = null;
                    // The lambda shares `value` across assemblies. Each GetAttribute call writes
                    // into it before the comparison reads it.
                    var assembly = model.Assemblies.Where(x => x.GetAttribute(markAttributeName, ref value) && mark == (string) value).ToList().FirstOrDefault();
                    if (assembly != null)
                    {
                        var guidAttributeName = GetModelGUIDAttributeKey(model);
                        AttributeDefinition guidAttributeDef = null;
                        // The GUID definition stays null when the source has no GUID key; the mark
                        // definition is fetched without such a check.
                        if (guidAttributeName != null)
                        {
                            guidAttributeDef = model.GetAttributeDefinitionByName(guidAttributeName);
                        }
                        // Exact type comparison, so only entities whose runtime type is Weld
                        // itself are collected, not types derived from it.
                        foreach (Weld weld in assembly.Entities.Where(x => x.GetType() == typeof(Weld)).ToList())
                        {
                            result.Add(GetWeldInformation(markAttributeDef, guidAttributeDef, weld));
                        }
                        found = true;
                        // Stops at the first model with a match, so entries from different models
                        // are never mixed.
                        break;
                    }
                }
            }
            if (found)//doing this will make sure we got only one set of data rather than expected one matching for each model
                return result;
            return null;
        }

        /// <summary>
        /// Flattens one weld into named values for both connected parts, each path that exists, and
        /// the weld's general properties. HasAbovePath and HasBelowPath are always present; the
        /// Above and Below detail keys appear only for a path that is not null.
        /// </summary>
        private Dictionary<string, object> GetWeldInformation(AttributeDefinition markAttribute, AttributeDefinition guidAttribute, Weld weldEntity)
        {
            var result = new Dictionary<string, object>();
            // Reused for all four part lookups, so each read overwrites the one before it.
            object value = null;
            weldEntity.MainPart.GetAttribute(markAttribute, ref value);
            result.Add("MainPartMark", value.ToString());

            weldEntity.MainPart.GetAttribute(guidAttribute, ref value);
            result.Add("MainPartGUID", value.ToString());

            weldEntity.SecondaryPart.GetAttribute(markAttribute, ref value);
            result.Add("SecondaryPartMark", value.ToString());
            weldEntity.SecondaryPart.GetAttribute(guidAttribute, ref value);
            result.Add("SecondaryPartGUID", value.ToString());

            result.Add("HasAbovePath", weldEntity.AbovePath != null);
            if (weldEntity.AbovePath != null)
            {
                // The path length is measured in the weld's model, converted to millimetres and
                // rounded to three decimals. For example, 1234.56789 mm becomes 1234.568.
                result.Add("AboveLength", Math.Round(weldEntity.AbovePath.CalculateLength(weldEntity.ParentModel).Millimeters, 3)); // value in mm as for now.
                result.Add("AboveGrooveAngle", weldEntity.AbovePath.GrooveAngle);
                result.Add("AboveContour", weldEntity.AbovePath.Contour.ToString());
                result.Add("AboveEffectiveThroat", weldEntity.AbovePath.EffectiveThroat.Millimeters);
                // True only when both stitch length and stitch pitch are non-zero.
                result.Add("AboveStitchWeld", weldEntity.AbovePath.StitchLength != 0 && weldEntity.AbovePath.StitchPitch != 0);
                result.Add("AboveStitchLength", weldEntity.AbovePath.StitchLength.Millimeters);
                result.Add("AboveStitchPitch", weldEntity.AbovePath.StitchPitch.Millimeters);
                result.Add("AboveSize", weldEntity.AbovePath.Size.Millimeters);
                result.Add("AboveType", weldEntity.AbovePath.WeldType.ToString());
            }
            result.Add("HasBelowPath", weldEntity.BelowPath != null);
            if (weldEntity.BelowPath != null)
            {
                result.Add("BelowLength", Math.Round(weldEntity.BelowPath.CalculateLength(weldEntity.ParentModel).Millimeters, 3)); // value in mm as for now.
                result.Add("BelowGrooveAngle", weldEntity.BelowPath.GrooveAngle);
                result.Add("BelowContour", weldEntity.BelowPath.Contour.ToString());
                result.Add("BelowEffectiveThroat", weldEntity.BelowPath.EffectiveThroat.Millimeters);
                // Uses the same rule as the above side: both stitch length and stitch pitch must
                // be non-zero.
                result.Add("BelowStitchWeld", weldEntity.BelowPath.StitchLength != 0 && weldEntity.BelowPath.StitchPitch != 0);
                result.Add("BelowStitchLength", weldEntity.BelowPath.StitchLength.Millimeters);
                result.Add("BelowStitchPitch", weldEntity.BelowPath.StitchPitch.Millimeters);
                result.Add("BelowSize", weldEntity.BelowPath.Size.Millimeters);
                result.Add("BelowType", weldEntity.BelowPath.WeldType.ToString());
            }
            result.Add("Finish", weldEntity.Finish.ToString());
            // Root face and root opening are given in millimetres, like the path sizes, but are
            // not rounded.
            result.Add("RootFace", weldEntity.RootFace.Millimeters);
            result.Add("RootFaceOpening", weldEntity.RootOpening.Millimeters);
            result.Add("Standard", weldEntity.Standard);
            result.Add("ElectrodeStrength", weldEntity.ElectrodeClassification.ToString());
            result.Add("NDTInspection", weldEntity.NDTInspection.ToString());
            result.Add("ProcessType", weldEntity.Type.ToString());
            result.Add("ReferenceText", weldEntity.ReferenceText);
            result.Add("ShopWeld", weldEntity.ShopWeld);
            return result;
        }

        public bool OutputAwsFile(string filePath, string fileName, string assemblyGuid, List<string> partGuids)
        {
            return false;
        }

        /// <summary>
        /// Returns the length reported by the welding helper for the first assembly whose GUID
        /// exactly matches (case-sensitive, unlike VerifyAssemblyGuidExists), limited to the given
        /// part GUIDs. It returns 0 when no model matches.
        /// </summary>
        public double GetAssemblyLength(string assemblyGuid, List<string> partGuids)
        {
            double length = 0D;
            foreach (var model in mStruWalkerDocument.Models)
            {
                var guidAttributeName = GetModelGUIDAttributeKey(model);
                if (guidAttributeName != null)
                {
                    object value = null;
                    // The lambda shares `value` across assemblies, and the cast expects the GUID
                    // attribute to hold a string.
                    var assembly = model.Assemblies.Where(x => x.GetAttribute(guidAttributeName, ref value) && assemblyGuid == (string)value).ToList().FirstOrDefault();
                    if (assembly != null)
                    {
                        var helper = new WeldingRulesHelper(assembly);
                        length = helper.AssemblyLength(partGuids);
                        // The first matching model decides the result, and later models are not
                        // searched.
                        break;
                    }
                }
            }
            return length;
        }

        public double GetAssemblyRadius(string assemblyGuid, List<string> partGuids)
        {           
            return 0.0;
        }

        #endregion

        /// <summary>
        /// Opens the note editor beside a clash result's label in the 3D view and starts editing.
        /// The result is kept in mActiveClashResult until FinishEditClashResultText clears it.
        /// </summary>
        public void EditClashResultText(ClashResult result)
        {
            //remember the clash that's being edited. This is only true when clash result mode is active
            mActiveClashResult = result;
            // The editor is created once and then reused. Subscribing the handlers only at
            // creation stops them being attached twice on later edits.
            if (mClashEditControl == null)
            {
                mClashEditControl = new ClashNotesEditControl();
                mClashEditControl.ClashResultNotesText = string.Empty;
                mClashEditControl.FinishEditEvent += ClashEditControl_FinishEditEvent;
                mClashEditControl.CancelEditEvent += ClashEditControl_CancelEditEvent;
                //allows the edit control to appear over the view
                this.Controls.Add(mClashEditControl);
            }
            // The label offsets are in pixels. Scale-per-pixel at the clash location converts them
            // into world distances along the camera's right and up axes.
            var noteOffsets = result.GetLabelOffsets(22, IconOrigin.TopLeft);
            double scale = mView3DControl.Camera.GetScalePerPixel(result.Location);
            // Moves right past the label by its X offset plus two paddings, so the editor sits to
            // the right of the label rather than over it.
            var textLocation = result.Location + (noteOffsets.X + (TextBoxPadding * 2)) * scale * mView3DControl.Camera.Right;
            // Moving up by half the label height lines the anchor up with the label's vertical
            // middle before the point is projected back to client pixels.
            textLocation += noteOffsets.Y / 2 * scale * mView3DControl.Camera.Up;
            var clientPosition = mView3DControl.GetClientPosition(textLocation);
            // If the note is empty, the control is cleared.
            if (result.Notes != string.Empty)
            {
                mClashEditControl.ClashResultNotesText = mActiveClashResult.Notes;
            }
            else
            {
                mClashEditControl.ClashResultNotesText = string.Empty;
            }
            // Shifting up by half the editor's height centres it vertically on that anchor.
            clientPosition.Y = clientPosition.Y - (mClashEditControl.Size.Height / 2);
            mClashEditControl.Location = clientPosition;
            // BringToFront keeps the editor above the 3D view, which shares this control's child
            // collection.
            mClashEditControl.BringToFront();
            mClashEditControl.Visible = true;

            mClashEditControl.StartEdit();
        }

        /// <summary>
        /// Does nothing unless an edit is active. It copies the note and raises ClashResultEdited
        /// only when saveChanges is true. Either way it ends the edit, hides the editor and returns
        /// focus to the view.
        /// </summary>
        private void FinishEditClashResultText(bool saveChanges)
        {
            if (mActiveClashResult != null)
            {
                if (saveChanges)
                {
                    mActiveClashResult.Notes = mClashEditControl.ClashResultNotesText;
                    if (ClashResultEdited != null)
                    {
                        ClashResultEdited(this, new ClashResultEventArgs(mActiveClashResult));
                    }
                }
                // Clearing the active result makes a second finish call a no-op.
                mActiveClashResult = null;
                mClashEditControl.Visible = false;
                // Focus returns to the view so keyboard input goes back to the 3D control after
                // the editor hides.
                mView3DControl.Focus();

                // update the label displaying the notes
                mView3DControl.Invalidate();
            }
        }
    }
}

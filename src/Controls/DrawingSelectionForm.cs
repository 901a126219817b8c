/*
 * Shows a dialog where the user chooses, for each model, which drawings and CAM files to keep.
 * Member, plate/cleat and assembly marks appear as checkbox rows under each model in a three-level
 * grid. Input comes either from a StruWalkerDocument, whose bodies and assemblies carry
 * attributes, or from a DataSet of three tables keyed by Mark. While the grid is filled, items
 * that share a mark are collapsed into one row, and the group behind each row is cached per model
 * in lists that run parallel to the model rows. On OK, document mode strips the unticked
 * attributes from every body in each group. Dataset mode instead builds a new DataSet that callers
 * read through SelectedDrawingsDataSet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

namespace TALLENEX.Applications.StruWalker.Controls {
	/// <summary>
	/// Which of mStruWalkerDocument and mDrawingCamFileDataSet is non-null decides the mode. The OK
	/// handler and InitializeRow both branch on them.
	/// </summary>
	public class DrawingSelectionForm : BaseForm {
		/// <summary>
		/// Used only in dataset mode, as the name of the single model row.
		/// </summary>
		private string mModelName = string.Empty;
		/// <summary>
		/// Tables 0, 1 and 2 hold member, fitting and assembly detail rows, each with an integer
		/// code per output column. When this field is non-null, InitializeRow treats the form as
		/// being in dataset mode.
		/// </summary>
		private DataSet mDrawingCamFileDataSet = null;
		/// <summary>
		/// Built only by PopulateDataSetForReturn. It stays null in document mode, and also in
		/// dataset mode until OK is clicked.
		/// </summary>
		private DataSet mSelectedDrawingDataSet = null;
		private StruWalkerDocument mStruWalkerDocument = null;
		/// <summary>
		/// One dictionary is added per model row, in the same order as the rows, so
		/// RepopulateStruWalkerDocumentFromGrid can pair them by position. Each key is a mark
		/// string. Its list holds every body (or DataRow in dataset mode) with that mark, and the
		/// first entry is the one stored in the grid row's Tag. Members and plates/cleats share one
		/// dictionary per model.
		/// </summary>
		private List<System.Collections.Generic.Dictionary<string, List<object>>> mCachedBodyMarks = new List<System.Collections.Generic.Dictionary<string, List<object>>>();
		/// <summary>
		/// Like mCachedBodyMarks but for assemblies, which get their own dictionary, so an assembly
		/// mark never collides with a body mark.
		/// </summary>
		private List<System.Collections.Generic.Dictionary<string, List<object>>> mCachedAssemblyMarks = new List<System.Collections.Generic.Dictionary<string, List<object>>>();
		/// <summary>
		/// Set only by the three-argument constructor and passed on to SelectionBatchUpdateForm.
		/// </summary>
		private DataTable mMemberGroupTable = null;

		/// <summary>
		/// Every public constructor chains here, so the designer controls exist before any
		/// population code touches the grid or the data source.
		/// </summary>
		private DrawingSelectionForm() {
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Check whether we recognise the product name
			if (ProductData.Initialised == true) {
				// The replacement is case-insensitive, and it runs only once ProductData has been
				// initialised.
				mInstructionLabel.Text = mInstructionLabel.Text.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
				mGraphicBanner.LabelValue = mGraphicBanner.LabelValue.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
			}
		}
		
		// This constructor should only be called by an external class when drawing data is read from strubim files
		public DrawingSelectionForm(StruWalkerDocument document) : this() {
			// The field must be set before population, because PopulateGridFromStruWalkerDocument
			// reads its Models.
			mStruWalkerDocument = document;
			PopulateGridFromStruWalkerDocument();
			// Runs after population because it walks the grid bands and model rows that exist only
			// once the data source is bound.
			UpdateAppearance();

			// hide both buttons
			mOKButton.Location = mCancelButton.Location;
			mCancelButton.Visible = false;
			mUpdateButton.Visible = false;
		}

		// This constructor should only be called by an external class when drawing data is read in as a dataset
		public DrawingSelectionForm(DataSet drawingCamFileDataSet, string modelName) : this() {
			// Setting Mark as the primary key of each table lets InitializeRow look up detail rows
			// with Rows.Find. It also enforces unique marks within each table, so a table with a
			// duplicate or null mark throws here. The keys are set on the caller's DataSet itself.
			mDrawingCamFileDataSet = drawingCamFileDataSet;
			mDrawingCamFileDataSet.Tables[0].PrimaryKey = new DataColumn[] { mDrawingCamFileDataSet.Tables[0].Columns["Mark"] };
			mDrawingCamFileDataSet.Tables[1].PrimaryKey = new DataColumn[] { mDrawingCamFileDataSet.Tables[1].Columns["Mark"] };
			mDrawingCamFileDataSet.Tables[2].PrimaryKey = new DataColumn[] { mDrawingCamFileDataSet.Tables[2].Columns["Mark"] };
			// Must be set before PopulateGridFromDataSet, which writes it into the model row.
			mModelName = modelName;
			PopulateGridFromDataSet();
			UpdateAppearance();
			mUpdateButton.Visible = false;
		}

		// This constructor should only be called by an external class when drawing data is read in as a dataset
		public DrawingSelectionForm (DataSet drawingCamFileDataSet, string modelName, DataTable memberGroupTable) : this(drawingCamFileDataSet, modelName) {
			mMemberGroupTable = memberGroupTable;
			mUpdateButton.Visible = true;
		}

		#region Properties

		/// <summary>
		/// Returns null until OK has been clicked in dataset mode; after that it returns the set
		/// built by PopulateDataSetForReturn.
		/// </summary>
		public DataSet SelectedDrawingsDataSet {
			get {
				if (mSelectedDrawingDataSet != null) {
					return mSelectedDrawingDataSet;
				} else {
					return null;
				}
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Adds a model row only for models that have drawings or CAM files. Under each model row
		/// it adds one child row per distinct mark, and its tick boxes show which of the relevant
		/// attributes the first body with that mark has.
		/// </summary>
		private void PopulateGridFromStruWalkerDocument() {
			// Declared as short to match the ModelNumber column type, because
			// RepopulateStruWalkerDocumentFromGrid unboxes that cell with a short cast. This is
			// the 1-based position in Models and counts skipped models too: if only models 1 and 3
			// have drawings, the rows show 1 and 3.
			short counter = 1;
			object value = null;
			foreach (StruWalkerModel model in mStruWalkerDocument.Models) {
				if (model.ModelContainsDrawings() == true || model.ModelContainsCamFiles() == true) {
					UltraDataRow modelRow = mModelDrawingDataSource.Rows.Add();
					modelRow.SetCellValue("ModelNumber", counter);
					modelRow.SetCellValue("ModelName", model.Name);

					Dictionary<string, List<object>> bodyMarks = new Dictionary<string, List<object>>();
					UltraDataRowsCollection memberChildRows = modelRow.GetChildRows("MemberBand");
					UltraDataRowsCollection plateCleatChildRows = modelRow.GetChildRows("PlateCleatBand");
					foreach (Body currentBody in model.GetBodies()) {
						bool isDummyBody = false;
						// A body without an IsDummy attribute counts as real. When the attribute
						// is present, its value is unboxed as bool.
						if (currentBody.GetAttribute<object>("IsDummy", out value) == true) {
							isDummyBody = (bool)value;
						}
						if (isDummyBody == false) {
							// Bodies whose BodyType is missing stay Unknown and match no branch,
							// so they are skipped.
							Body.BodyType currentBodyType = Body.BodyType.Unknown;
							if (currentBody.GetAttribute<object>("BodyType", out value) == true) {
								currentBodyType = (Body.BodyType)value;
							}
							if (currentBodyType == Body.BodyType.Member) {
								object drawing = null;
								object shaftDrawing = null;
								object camFile = null;
								// The member branches are tried in priority order: Drawing, then
								// ShaftDrawing, then CamFile, and each also needs a Mark. Only the
								// attribute's presence matters; the out values are ignored. The
								// first body with a mark creates the row and fixes its ticks.
								// Later bodies are only appended to the mark's list, and continue
								// skips the flag setting. Example: if B1's first body has only
								// Drawing and its second has Drawing and CamFile, the row shows
								// CamFile unticked.
								if (currentBody.GetAttribute<object>("Drawing", out drawing) == true
									&& currentBody.GetAttribute<object>("Mark", out value) == true) {
									UltraDataRow currentMemberRow;
									if (bodyMarks.ContainsKey(value.ToString()) == false) {
										currentMemberRow = memberChildRows.Add();
										currentMemberRow.SetCellValue("Mark", value);
										List<object> currentBodyList = new List<object>();
										currentBodyList.Add(currentBody);
										bodyMarks.Add(value.ToString(), currentBodyList);
									} else {
										bodyMarks[value.ToString()].Add(currentBody);
										continue;
									}
									// Within this branch, a body with a Drawing attribute always
									// shows FabricationDrawing as ticked.
									currentMemberRow.SetCellValue("FabricationDrawing", true);
									if (currentBody.GetAttribute<object>("ShaftDrawing", out shaftDrawing) == true) {
										currentMemberRow.SetCellValue("ShaftDrawing", true);
									} else {
										currentMemberRow.SetCellValue("ShaftDrawing", false);
									}
									if (currentBody.GetAttribute<object>("CamFile", out camFile) == true) {
										currentMemberRow.SetCellValue("CamFile", true);
									} else {
										currentMemberRow.SetCellValue("CamFile", false);
									}
									// The Tag holds the first body for the mark.
									// RepopulateStruWalkerDocumentFromGrid reads the Mark from it
									// to find the whole group.
									currentMemberRow.Tag = currentBody;
								} else if (currentBody.GetAttribute<object>("ShaftDrawing", out shaftDrawing) == true
									&& currentBody.GetAttribute<object>("Mark", out value) == true) {
									UltraDataRow currentMemberRow;
									if (bodyMarks.ContainsKey(value.ToString()) == false) {
										currentMemberRow = memberChildRows.Add();
										currentMemberRow.SetCellValue("Mark", value);
										List<object> currentBodyList = new List<object>();
										currentBodyList.Add(currentBody);
										bodyMarks.Add(value.ToString(), currentBodyList);
									} else {
										bodyMarks[value.ToString()].Add(currentBody);
										continue;
									}
									// Reached only when Drawing is absent, so FabricationDrawing
									// is false.
									currentMemberRow.SetCellValue("FabricationDrawing", false);
									currentMemberRow.SetCellValue("ShaftDrawing", true);
									if (currentBody.GetAttribute<object>("CamFile", out camFile) == true) {
										currentMemberRow.SetCellValue("CamFile", true);
									} else {
										currentMemberRow.SetCellValue("CamFile", false);
									}
									currentMemberRow.Tag = currentBody;
								} else if (currentBody.GetAttribute<object>("CamFile", out camFile) == true
									&& currentBody.GetAttribute<object>("Mark", out value) == true) {
									UltraDataRow currentMemberRow;
									if (bodyMarks.ContainsKey(value.ToString()) == false) {
										currentMemberRow = memberChildRows.Add();
										currentMemberRow.SetCellValue("Mark", value);
										List<object> currentBodyList = new List<object>();
										currentBodyList.Add(currentBody);
										bodyMarks.Add(value.ToString(), currentBodyList);
									} else {
										bodyMarks[value.ToString()].Add(currentBody);
										continue;
									}
									// Reached only when both Drawing and ShaftDrawing are absent,
									// so the row is CAM only.
									currentMemberRow.SetCellValue("FabricationDrawing", false);
									currentMemberRow.SetCellValue("ShaftDrawing", false);
									currentMemberRow.SetCellValue("CamFile", true);
									currentMemberRow.Tag = currentBody;
								}
							} else if (currentBodyType == Body.BodyType.Plate || currentBodyType == Body.BodyType.Cleat) {
								object drawing = null;
								object camFile = null;
								if (currentBody.GetAttribute<object>("Drawing", out drawing) == true
								 && currentBody.GetAttribute<object>("Mark", out value) == true) {
									UltraDataRow currentPlateCleatRow;
									if (bodyMarks.ContainsKey(value.ToString()) == false) {
										currentPlateCleatRow = plateCleatChildRows.Add();
										currentPlateCleatRow.SetCellValue("Mark", value);
										List<object> currentBodyList = new List<object>();
										currentBodyList.Add(currentBody);
										bodyMarks.Add(value.ToString(), currentBodyList);
									} else {
										bodyMarks[value.ToString()].Add(currentBody);
										continue;
									}
									currentPlateCleatRow.SetCellValue("FittingDrawing", true);
									if (currentBody.GetAttribute<object>("CamFile", out camFile) == true) {
										currentPlateCleatRow.SetCellValue("CamFile", true);
									} else {
										currentPlateCleatRow.SetCellValue("CamFile", false);
									}
									currentPlateCleatRow.Tag = currentBody;
								}
								// This creates a row only for a CAM-only plate or cleat, since a
								// body with a Drawing already added its mark above.
								if (currentBody.GetAttribute<object>("CamFile", out camFile) == true
									&& currentBody.GetAttribute<object>("Mark", out value) == true) {
									UltraDataRow currentMemberRow;
									if (bodyMarks.ContainsKey(value.ToString()) == false) {
										currentMemberRow = plateCleatChildRows.Add();
										currentMemberRow.SetCellValue("Mark", value);
										List<object> currentBodyList = new List<object>();
										currentBodyList.Add(currentBody);
										bodyMarks.Add(value.ToString(), currentBodyList);
									} else {
										bodyMarks[value.ToString()].Add(currentBody);
										continue;
									}
									currentMemberRow.SetCellValue("FittingDrawing", false);
									currentMemberRow.SetCellValue("CamFile", true);
									currentMemberRow.Tag = currentBody;
								}
							}
						}
					}
					// The add sits inside the model check, so the cache gains exactly one entry
					// per model row added.
					mCachedBodyMarks.Add(bodyMarks);
					UltraDataRowsCollection assemblyChildRows = modelRow.GetChildRows("AssemblyBand");
					Dictionary<string, List<object>> assemblyMarks = new Dictionary<string, List<object>>();
					// Only the Drawing attribute is checked for assemblies, and it sets the single
					// AssemblyDrawing tick.
					foreach (Assembly currentAssembly in model.Assemblies) {
						object drawing = null;
						if (currentAssembly.GetAttribute<object>("Drawing", out drawing) == true
							&& currentAssembly.GetAttribute<object>("Mark", out value) == true) {
							UltraDataRow currentAssemblyRow;
							if (assemblyMarks.ContainsKey(value.ToString()) == false) {
								currentAssemblyRow = assemblyChildRows.Add();
								currentAssemblyRow.SetCellValue("Mark", value);
								List<object> currentAssemblyList = new List<object>();
								currentAssemblyList.Add(currentAssembly);
								assemblyMarks.Add(value.ToString(), currentAssemblyList);
							} else {
								assemblyMarks[value.ToString()].Add(currentAssembly);
								continue;
							}
							currentAssemblyRow.SetCellValue("AssemblyDrawing", true);
							currentAssemblyRow.Tag = currentAssembly;
						}
					}
					mCachedAssemblyMarks.Add(assemblyMarks);
				}
				// Increments for every model, skipped ones included, so ModelNumber - 1 always
				// indexes Models.
				counter++;
			}

			// Binding happens after all rows exist. The InitializeRow handler then sets cell
			// activation from these tick values.
			mModelDrawingGrid.DataSource = mModelDrawingDataSource;
		}

		/// <summary>
		/// Builds one model row numbered 1. Each tick is set when its integer code is below 2: code
		/// 1 shows as ticked and later gets a red flag, 0 is ticked plainly, and 2 or more is
		/// unticked and disabled. The int cast throws if a code column holds DBNull or a non-int
		/// value.
		/// </summary>
		private void PopulateGridFromDataSet() {
			UltraDataRow modelRow = mModelDrawingDataSource.Rows.Add();
			modelRow.SetCellValue("ModelNumber", 1);
			modelRow.SetCellValue("ModelName", mModelName);

			Dictionary<string, List<object>> bodyMarks = new Dictionary<string, List<object>>();
			UltraDataRowsCollection memberChildRows = modelRow.GetChildRows("MemberBand");
			UltraDataRowsCollection plateCleatChildRows = modelRow.GetChildRows("PlateCleatBand");
			UltraDataRowsCollection assemblyChildRows = modelRow.GetChildRows("AssemblyBand");
			foreach (DataRow currentRow in mDrawingCamFileDataSet.Tables[0].Rows) {
				UltraDataRow currentMemberRow;
				// Because of the primary keys, duplicates cannot occur within a table. The else
				// branch fires only when a fitting mark matches an earlier member mark, and that
				// fitting then gets no row of its own.
				if (bodyMarks.ContainsKey(currentRow["Mark"].ToString()) == false) {
					currentMemberRow = memberChildRows.Add();
					currentMemberRow.SetCellValue("Mark", currentRow["Mark"]);
					currentMemberRow.SetCellValue("FabricationDrawing", ((int)currentRow["Fabrication Details"] < 2 ? true : false));
					currentMemberRow.SetCellValue("ShaftDrawing", ((int)currentRow["Member Shaft Drawings"] < 2 ? true : false));
					currentMemberRow.SetCellValue("CamFile", ((int)currentRow["CAM Member Details"] < 2 ? true : false));
					List<object> currentBodyList = new List<object>();
					currentBodyList.Add(currentRow);
					bodyMarks.Add(currentRow["Mark"].ToString(), currentBodyList);
				} else {
					bodyMarks[currentRow["Mark"].ToString()].Add(currentRow);
					continue;
				}
				// The Tag is a DataRow here, not a Body, and OK never calls
				// RepopulateStruWalkerDocumentFromGrid in this mode.
				currentMemberRow.Tag = currentRow;
			}
			// Uses the same dictionary as the member loop, so member marks take precedence over
			// fitting marks.
			foreach (DataRow currentRow in mDrawingCamFileDataSet.Tables[1].Rows) {
				UltraDataRow currentPlateCleatRow;
				if (bodyMarks.ContainsKey(currentRow["Mark"].ToString()) == false) {
					currentPlateCleatRow = plateCleatChildRows.Add();
					currentPlateCleatRow.SetCellValue("Mark", currentRow["Mark"]);
					currentPlateCleatRow.SetCellValue("FittingDrawing", ((int)currentRow["Fitting Details"] < 2 ? true : false));
					currentPlateCleatRow.SetCellValue("CamFile", ((int)currentRow["CAM Fitting Details"] < 2 ? true : false));
					List<object> currentBodyList = new List<object>();
					currentBodyList.Add(currentRow);
					bodyMarks.Add(currentRow["Mark"].ToString(), currentBodyList);
				} else {
					bodyMarks[currentRow["Mark"].ToString()].Add(currentRow);
					continue;
				}
				currentPlateCleatRow.Tag = currentRow;
			}
			mCachedBodyMarks.Add(bodyMarks);
			Dictionary<string, List<object>> assemblyMarks = new Dictionary<string, List<object>>();
			// Assemblies use a separate dictionary. With the key on table 2, every assembly row
			// gets its own grid row.
			foreach (DataRow currentRow in mDrawingCamFileDataSet.Tables[2].Rows) {
				UltraDataRow currentAssemblyRow;
				if (assemblyMarks.ContainsKey(currentRow["Mark"].ToString()) == false) {
					currentAssemblyRow = assemblyChildRows.Add();
					currentAssemblyRow.SetCellValue("Mark", currentRow["Mark"]);
					currentAssemblyRow.SetCellValue("AssemblyDrawing", ((int)currentRow["Multi-Member Assemblies"] < 2 ? true : false));
					List<object> currentBodyList = new List<object>();
					currentBodyList.Add(currentRow);
					assemblyMarks.Add(currentRow["Mark"].ToString(), currentBodyList);
				} else {
					assemblyMarks[currentRow["Mark"].ToString()].Add(currentRow);
					continue;
				}
				currentAssemblyRow.Tag = currentRow;
			}
			mCachedAssemblyMarks.Add(assemblyMarks);
			mModelDrawingGrid.DataSource = mModelDrawingDataSource;
		}

		/// <summary>
		/// Sets band and column captions from StruCadSystemStrings, matched on the keys defined in
		/// InitializeComponent. Every model row is expanded so its child bands are visible at once.
		/// Every band, whatever its key, gets a visible header that is centred and bold.
		/// </summary>
		private void UpdateAppearance() {
			foreach (UltraGridBand band in mModelDrawingGrid.DisplayLayout.Bands) {
				if (band.Key == "ModelBand") {
					band.Header.Caption = StruCadSystemStrings.ModelCaption;
					band.Columns["ModelNumber"].Header.Caption = StruCadSystemStrings.ModelNumberCaption;
					band.Columns["ModelName"].Header.Caption = StruCadSystemStrings.ModelNameCaption;
					foreach (UltraGridRow currentModelRow in mModelDrawingGrid.Rows.GetRowEnumerator(GridRowType.DataRow, band, null)) {
						currentModelRow.Expanded = true;
					}
				} else if (band.Key == "MemberBand") {
					band.Header.Caption = StruCadSystemStrings.MembersCaption;
					band.Columns["Mark"].Header.Caption = StruCadSystemStrings.MarkCaption;
					band.Columns["FabricationDrawing"].Header.Caption = StruCadSystemStrings.FabricationDrawingCaption;
					band.Columns["ShaftDrawing"].Header.Caption = StruCadSystemStrings.ShaftDrawingCaption;
					band.Columns["CamFile"].Header.Caption = StruCadSystemStrings.CamFileCaption;
				} else if (band.Key == "PlateCleatBand") {
					band.Header.Caption = StruCadSystemStrings.FittingsCaption;
					band.Columns["Mark"].Header.Caption = StruCadSystemStrings.MarkCaption;
					band.Columns["FittingDrawing"].Header.Caption = StruCadSystemStrings.FittingDrawingCaption;
					band.Columns["CamFile"].Header.Caption = StruCadSystemStrings.CamFileCaption;
				} else if (band.Key == "AssemblyBand") {
					band.Header.Caption = StruCadSystemStrings.AssembliesCaption;
					band.Columns["Mark"].Header.Caption = StruCadSystemStrings.MarkCaption;
					band.Columns["AssemblyDrawing"].Header.Caption = StruCadSystemStrings.AssemblyDrawingCaption;
				}
				band.HeaderVisible = true;
				band.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				band.Header.Appearance.FontData.Bold = DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Applies the grid ticks back to the document. Ticked cells change nothing; each unticked
		/// cell clears and then removes its attribute from every body sharing the row's mark. This
		/// happens only when the model defines that attribute. Example: if row B1 has ShaftDrawing
		/// unticked and three bodies share B1, all three lose ShaftDrawing.
		/// </summary>
		private void RepopulateStruWalkerDocumentFromGrid() {
			// Advances once per model row. This matches the order in which the populate method
			// added the cached dictionaries, so cacheIndex picks the right model's groups.
			int cacheIndex = 0;
			foreach (UltraDataRow currentModelRow in mModelDrawingDataSource.Rows) {
				object value = null;
				UltraDataRowsCollection memberRows = currentModelRow.GetChildRows("MemberBand");
				UltraDataRowsCollection plateCleatRows = currentModelRow.GetChildRows("PlateCleatBand");
				UltraDataRowsCollection assemblyRows = currentModelRow.GetChildRows("AssemblyBand");
				// ModelNumber is the 1-based position in Models, so index - 1 below finds the
				// model this row came from even when earlier models were skipped.
				short index = (short)currentModelRow.GetCellValue("ModelNumber");
				Dictionary<string, List<object>> currentBodyMarks = mCachedBodyMarks[cacheIndex];
				foreach (UltraDataRow currentRow in memberRows) {
					// The as-cast yields null for a row whose Tag is not a Body, and such rows are
					// skipped.
					Body currentBody = currentRow.Tag as Body;
					if (currentBody != null) {
						bool fabricationDrawing = (bool)currentRow.GetCellValue("FabricationDrawing");
						bool shaftDrawing = (bool)currentRow.GetCellValue("ShaftDrawing");
						bool camFile = (bool)currentRow.GetCellValue("CamFile");
						if (currentBody.GetAttribute<object>("Mark", out value) == true) {
							// Every body in the group is updated, not just the one in the Tag. The
							// list can hold a plate or cleat that shares a member's mark, and such
							// a plate also gets the member attributes removed.
							foreach (Body currentMemberBody in currentBodyMarks[value.ToString()]) {
								if (fabricationDrawing == false && mStruWalkerDocument.Models[index - 1].GetAttributeDefinition("Drawing") != null) {
									currentMemberBody.SetAttribute<string>("Drawing", string.Empty);
									currentMemberBody.RemoveAttribute("Drawing");
								}
								if (shaftDrawing == false && mStruWalkerDocument.Models[index - 1].GetAttributeDefinition("ShaftDrawing") != null) {
									currentMemberBody.SetAttribute<string>("ShaftDrawing", string.Empty);
									currentMemberBody.RemoveAttribute("ShaftDrawing");
								}
								if (camFile == false && mStruWalkerDocument.Models[index - 1].GetAttributeDefinition("CamFile") != null) {
									currentMemberBody.SetAttribute<string>("CamFile", string.Empty);
									currentMemberBody.RemoveAttribute("CamFile");
								}
							}
						}
					}
				}
				// Reads the same body-mark dictionary as the member loop, because population
				// filled both bands from one dictionary.
				foreach (UltraDataRow currentRow in plateCleatRows) {
					Body currentBody = currentRow.Tag as Body;
					if (currentBody != null) {
						bool fittingDrawing = (bool)currentRow.GetCellValue("FittingDrawing");
						bool camFile = (bool)currentRow.GetCellValue("CamFile");
						if (currentBody.GetAttribute<object>("Mark", out value) == true) {
							foreach (Body currentPlateCleatBody in currentBodyMarks[value.ToString()]) {
								if (fittingDrawing == false && mStruWalkerDocument.Models[index - 1].GetAttributeDefinition("Drawing") != null) {
									currentPlateCleatBody.SetAttribute<string>("Drawing", string.Empty);
									currentPlateCleatBody.RemoveAttribute("Drawing");
								}
								if (camFile == false && mStruWalkerDocument.Models[index - 1].GetAttributeDefinition("CamFile") != null) {
									currentPlateCleatBody.SetAttribute<string>("CamFile", string.Empty);
									currentPlateCleatBody.RemoveAttribute("CamFile");
								}
							}
						}
					}
				}
				// Assembly groups come from the parallel cache at the same index.
				Dictionary<string, List<object>> currentAssemblyMarks = mCachedAssemblyMarks[cacheIndex];
				foreach (UltraDataRow currentRow in assemblyRows) {
					Assembly currentAssembly = currentRow.Tag as Assembly;
					if (currentAssembly != null) {
						bool assemblyDrawing = (bool)currentRow.GetCellValue("AssemblyDrawing");
						if (currentAssembly.GetAttribute<object>("Mark", out value) == true) {
							foreach (Assembly currentAssemblyBody in currentAssemblyMarks[value.ToString()]) {
								if (assemblyDrawing == false && mStruWalkerDocument.Models[index - 1].GetAttributeDefinition("Drawing") != null) {
									currentAssemblyBody.SetAttribute<string>("Drawing", string.Empty);
									currentAssemblyBody.RemoveAttribute("Drawing");
								}
							}
						}
					}
				}
				cacheIndex++;
			}
		}

		/// <summary>
		/// Creates a fresh SelectedDrawings set on each call, replacing any earlier one. It has
		/// Member, Fitting and Assembly tables, each keyed on Mark, and every grid row of every
		/// model is copied as one record. The columns get no explicit type, so the DataTable
		/// defaults make them string columns, and the booleans are stored as "True" or "False"
		/// text.
		/// </summary>
		public void PopulateDataSetForReturn() {
			mSelectedDrawingDataSet = new DataSet("SelectedDrawings");
			DataTable currentMemberDataTable = mSelectedDrawingDataSet.Tables.Add("Member");
			DataColumn currentColumn = currentMemberDataTable.Columns.Add("Mark");
			currentMemberDataTable.PrimaryKey = new DataColumn[] { currentColumn };
			currentMemberDataTable.Columns.Add("FabricationDrawing");
			currentMemberDataTable.Columns.Add("ShaftDrawing");
			currentMemberDataTable.Columns.Add("CamFile");
			DataTable currentFittingDataTable = mSelectedDrawingDataSet.Tables.Add("Fitting");
			currentColumn = currentFittingDataTable.Columns.Add("Mark");
			currentFittingDataTable.PrimaryKey = new DataColumn[] { currentColumn };
			currentFittingDataTable.Columns.Add("FittingDrawing");
			currentFittingDataTable.Columns.Add("CamFile");
			DataTable currentAssemblyDataTable = mSelectedDrawingDataSet.Tables.Add("Assembly");
			currentColumn = currentAssemblyDataTable.Columns.Add("Mark");
			currentAssemblyDataTable.PrimaryKey = new DataColumn[] { currentColumn };
			// The assembly table names its tick column Drawing, and it receives the grid's
			// AssemblyDrawing value.
			currentAssemblyDataTable.Columns.Add("Drawing");
			foreach (UltraDataRow currentModelRow in mModelDrawingDataSource.Rows) {
				string currentMark = string.Empty;
				UltraDataRowsCollection memberRows = currentModelRow.GetChildRows("MemberBand");
				UltraDataRowsCollection fittingRows = currentModelRow.GetChildRows("PlateCleatBand");
				UltraDataRowsCollection assemblyRows = currentModelRow.GetChildRows("AssemblyBand");
				foreach (UltraDataRow currentRow in memberRows) {
					currentMark = currentRow.GetCellValue("Mark").ToString();
					bool fabricationDrawing = (bool)currentRow.GetCellValue("FabricationDrawing");
					bool shaftDrawing = (bool)currentRow.GetCellValue("ShaftDrawing");
					bool camFile = (bool)currentRow.GetCellValue("CamFile");
					// The Mark key rejects a second record with the same mark. Within one model,
					// each band already has one row per mark.
					currentMemberDataTable.Rows.Add(new object[] { currentMark, fabricationDrawing, shaftDrawing, camFile });
				}
				foreach (UltraDataRow currentRow in fittingRows) {
					currentMark = currentRow.GetCellValue("Mark").ToString();
					bool fittingDrawing = (bool)currentRow.GetCellValue("FittingDrawing");
					bool camFile = (bool)currentRow.GetCellValue("CamFile");
					currentFittingDataTable.Rows.Add(new object[] { currentMark, fittingDrawing, camFile });
				}
				foreach (UltraDataRow currentRow in assemblyRows) {
					currentMark = currentRow.GetCellValue("Mark").ToString();
					bool assemblyDrawing = (bool)currentRow.GetCellValue("AssemblyDrawing");
					currentAssemblyDataTable.Rows.Add(new object[] { currentMark, assemblyDrawing });
				}
			}
		}

		#region Events

		/// <summary>
		/// The mode is chosen by whether a document was supplied. Document mode edits the models in
		/// place, while dataset mode leaves the input set unchanged and builds the result set. The
		/// button's DialogResult of OK then closes the dialog.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e) {
			// Copy checkbox values from grid to relevent data structure
			if (mStruWalkerDocument != null) {
				RepopulateStruWalkerDocumentFromGrid();
			} else {
				PopulateDataSetForReturn();
			}
		}

		/// <summary>
		/// Only the first initialisation of a row is handled. Cells that start unticked are
		/// disabled, so nothing can be added, only removed. Because reinitialisation after an edit
		/// is skipped, a cell the user unticks stays enabled and can be ticked again.
		/// </summary>
		private void ModelDrawingGrid_InitializeRow(object sender, InitializeRowEventArgs e) {
			if (e.ReInitialize == false) {
				// if we are displaying values from a data set, change depending on the drawing numbers
				if (mDrawingCamFileDataSet != null) {
					DataRow detailsRow = null;
					if (e.Row.Band == mModelDrawingGrid.DisplayLayout.Bands["MemberBand"]) {
						bool fabricationDrawing = (bool)e.Row.Cells["FabricationDrawing"].Value;
						bool shaftDrawing = (bool)e.Row.Cells["ShaftDrawing"].Value;
						bool camFile = (bool)e.Row.Cells["CamFile"].Value;
						// Bands are compared by reference with the layout's bands of the same key.
						detailsRow = mDrawingCamFileDataSet.Tables[0].Rows.Find(e.Row.Cells["Mark"].Value);
						if (fabricationDrawing == true) {
							if (detailsRow != null && (int)detailsRow["Fabrication Details"] == 1) {
								e.Row.Cells["FabricationDrawing"].Appearance.Image = StruCadImages.FLAGRED16;
							}
						} else {
							e.Row.Cells["FabricationDrawing"].Activation = Activation.Disabled;
						}
						if (shaftDrawing == true) {
							if (detailsRow != null && (int)detailsRow["Member Shaft Drawings"] == 1) {
								e.Row.Cells["ShaftDrawing"].Appearance.Image = StruCadImages.FLAGRED16;
							}
						} else {
							e.Row.Cells["ShaftDrawing"].Activation = Activation.Disabled;
						}
						if (camFile == true) {
							if (detailsRow != null && (int)detailsRow["CAM Member Details"] == 1) {
								e.Row.Cells["CamFile"].Appearance.Image = StruCadImages.FLAGRED16;
							}
						} else {
							e.Row.Cells["CamFile"].Activation = Activation.Disabled;
						}
					} else if (e.Row.Band == mModelDrawingGrid.DisplayLayout.Bands["PlateCleatBand"]) {
						bool fittingDrawing = (bool)e.Row.Cells["FittingDrawing"].Value;
						bool camFile = (bool)e.Row.Cells["CamFile"].Value;
						detailsRow = mDrawingCamFileDataSet.Tables[1].Rows.Find(e.Row.Cells["Mark"].Value);
						if (fittingDrawing == true) {
							if (detailsRow != null && (int)detailsRow["Fitting Details"] == 1) {
								e.Row.Cells["FittingDrawing"].Appearance.Image = StruCadImages.FLAGRED16;
							}
						} else {
							e.Row.Cells["FittingDrawing"].Activation = Activation.Disabled;
						}
						if (camFile == true) {
							if (detailsRow != null && (int)detailsRow["CAM Fitting Details"] == 1) {
								e.Row.Cells["CamFile"].Appearance.Image = StruCadImages.FLAGRED16;
							}
						} else {
							e.Row.Cells["CamFile"].Activation = Activation.Disabled;
						}
					} else if (e.Row.Band == mModelDrawingGrid.DisplayLayout.Bands["AssemblyBand"]) {
						bool assemblyDrawing = (bool)e.Row.Cells["AssemblyDrawing"].Value;
						detailsRow = mDrawingCamFileDataSet.Tables[2].Rows.Find(e.Row.Cells["Mark"].Value);
						if (assemblyDrawing == true) {
							if (detailsRow != null && (int)detailsRow["Multi-Member Assemblies"] == 1) {
								e.Row.Cells["AssemblyDrawing"].Appearance.Image = StruCadImages.FLAGRED16;
							}
						} else {
							e.Row.Cells["AssemblyDrawing"].Activation = Activation.Disabled;
						}
					}
				// if we are displaying values from the struwalker documents, change depending on the value of the checkboxes
				} else if (mStruWalkerDocument != null) {
					if (e.Row.Band == mModelDrawingGrid.DisplayLayout.Bands["MemberBand"]) {
						e.Row.Cells["FabricationDrawing"].Activation = ((bool)e.Row.Cells["FabricationDrawing"].Value == true ? Activation.AllowEdit : Activation.Disabled);
						e.Row.Cells["ShaftDrawing"].Activation = ((bool)e.Row.Cells["ShaftDrawing"].Value == true ? Activation.AllowEdit : Activation.Disabled);
						e.Row.Cells["CamFile"].Activation = ((bool)e.Row.Cells["CamFile"].Value == true ? Activation.AllowEdit : Activation.Disabled);
					} else if (e.Row.Band == mModelDrawingGrid.DisplayLayout.Bands["PlateCleatBand"]) {
						e.Row.Cells["FittingDrawing"].Activation = ((bool)e.Row.Cells["FittingDrawing"].Value == true ? Activation.AllowEdit : Activation.Disabled);
						e.Row.Cells["CamFile"].Activation = ((bool)e.Row.Cells["CamFile"].Value == true ? Activation.AllowEdit : Activation.Disabled);
					} else if (e.Row.Band == mModelDrawingGrid.DisplayLayout.Bands["AssemblyBand"]) {
						e.Row.Cells["AssemblyDrawing"].Activation = ((bool)e.Row.Cells["AssemblyDrawing"].Value == true ? Activation.AllowEdit : Activation.Disabled);
					}
				}
			}
		}

		/// <summary>
		/// Opens the batch update dialog modally, sharing this form's data source and grid so
		/// changes made there show up in these rows. The dialog is disposed when it closes. The
		/// button is visible only when a member group table was supplied.
		/// </summary>
		private void UpdateButton_Click(object sender, EventArgs e) {
			using (SelectionBatchUpdateForm form = new SelectionBatchUpdateForm(mModelDrawingDataSource, mMemberGroupTable, this.mModelDrawingGrid)) {
				form.ShowDialog(this);
			}
		}

		#endregion
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Holds the data source component and is disposed with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ACUltraLabel mInstructionLabel;
		private ACUltraGrid mModelDrawingGrid;
		private ACUltraButton mCancelButton;
		private ACUltraButton mOKButton;
		private UltraDataSource mModelDrawingDataSource;
		private ACUltraLabel mKeyLabel;
		private ACUltraButton mUpdateButton;
		private ACGraphicBanner mGraphicBanner;

		/// <summary>
		/// Disposes the components container, which owns the data source, before the base form
		/// cleans up.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Defines ModelBand as the root of the data source, holding ModelNumber (short) and
		/// ModelName, with child bands MemberBand, PlateCleatBand and AssemblyBand. Mark columns
		/// are read-only and the bool columns can be edited. Adding and deleting rows is turned
		/// off. This method also wires the InitializeRow, OK and Update handlers and makes OK and
		/// Cancel the form's accept and cancel buttons.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawingSelectionForm));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("MemberBand");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Mark");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("FabricationDrawing");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ShaftDrawing");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("CamFile");
			Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand2 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("PlateCleatBand");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Mark");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("FittingDrawing");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("CamFile");
			Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand3 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("AssemblyBand");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Mark");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AssemblyDrawing");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ModelNumber");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn11 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ModelName");
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			this.mInstructionLabel = new ACUltraLabel();
			this.mModelDrawingGrid = new ACUltraGrid();
			this.mCancelButton = new ACUltraButton();
			this.mOKButton = new ACUltraButton();
			this.mModelDrawingDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			this.mKeyLabel = new ACUltraLabel();
			this.mUpdateButton = new ACUltraButton();
			this.mGraphicBanner = new ACGraphicBanner();
			((System.ComponentModel.ISupportInitialize)(this.mModelDrawingGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mModelDrawingDataSource)).BeginInit();
			this.SuspendLayout();
			// 
			// mInstructionLabel
			// 
			resources.ApplyResources(this.mInstructionLabel, "mInstructionLabel");
			appearance1.BackColor = System.Drawing.Color.Transparent;
			appearance1.BackColor2 = System.Drawing.Color.Transparent;
			appearance1.Image = resources.GetObject("appearance1.Image");
			appearance1.ImageVAlign = Infragistics.Win.VAlign.Top;
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			resources.ApplyResources(appearance1, "appearance1");
			appearance1.ForceApplyResources = "FontData|";
			this.mInstructionLabel.Appearance = appearance1;
			this.mInstructionLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.mInstructionLabel.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.mInstructionLabel.Name = "mInstructionLabel";
			// 
			// mModelDrawingGrid
			// 
			this.mModelDrawingGrid.AllowRightClickRowSelection = true;
			resources.ApplyResources(this.mModelDrawingGrid, "mModelDrawingGrid");
			this.mModelDrawingGrid.BindingColumnName = null;
			appearance2.BackColor = System.Drawing.Color.White;
			this.mModelDrawingGrid.DisplayLayout.Appearance = appearance2;
			this.mModelDrawingGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.mModelDrawingGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.mModelDrawingGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance3.BorderColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
			resources.ApplyResources(appearance3, "appearance3");
			appearance3.ForceApplyResources = "FontData|";
			this.mModelDrawingGrid.DisplayLayout.GroupByBox.Appearance = appearance3;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
			resources.ApplyResources(appearance4, "appearance4");
			appearance4.ForceApplyResources = "FontData|";
			this.mModelDrawingGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
			this.mModelDrawingGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance5.BackColor2 = System.Drawing.SystemColors.Control;
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
			resources.ApplyResources(appearance5, "appearance5");
			appearance5.ForceApplyResources = "FontData|";
			this.mModelDrawingGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
			this.mModelDrawingGrid.DisplayLayout.MaxColScrollRegions = 1;
			this.mModelDrawingGrid.DisplayLayout.MaxRowScrollRegions = 1;
			appearance6.BackColor = System.Drawing.SystemColors.Window;
			appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
			resources.ApplyResources(appearance6, "appearance6");
			appearance6.ForceApplyResources = "FontData|";
			this.mModelDrawingGrid.DisplayLayout.Override.ActiveCellAppearance = appearance6;
			appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
			appearance11.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
			appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
			appearance11.ForeColor = System.Drawing.Color.Black;
			appearance11.ForceApplyResources = "FontData";
			this.mModelDrawingGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance11;
			appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
			appearance15.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
			appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			this.mModelDrawingGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance15;
			appearance7.BackColor = System.Drawing.SystemColors.Highlight;
			appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
			resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
			resources.ApplyResources(appearance7, "appearance7");
			appearance7.ForceApplyResources = "FontData|";
			this.mModelDrawingGrid.DisplayLayout.Override.ActiveRowAppearance = appearance7;
			this.mModelDrawingGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.mModelDrawingGrid.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			this.mModelDrawingGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.mModelDrawingGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.mModelDrawingGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.mModelDrawingGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance8.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
			resources.ApplyResources(appearance8, "appearance8");
			appearance8.ForceApplyResources = "FontData|";
			this.mModelDrawingGrid.DisplayLayout.Override.CardAreaAppearance = appearance8;
			appearance9.BorderColor = System.Drawing.Color.Silver;
			appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
			resources.ApplyResources(appearance9, "appearance9");
			appearance9.ForceApplyResources = "FontData|";
			this.mModelDrawingGrid.DisplayLayout.Override.CellAppearance = appearance9;
			this.mModelDrawingGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.mModelDrawingGrid.DisplayLayout.Override.CellPadding = 0;
			appearance10.BackColor = System.Drawing.SystemColors.Control;
			appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance10.BorderColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
			resources.ApplyResources(appearance10, "appearance10");
			appearance10.ForceApplyResources = "FontData|";
			this.mModelDrawingGrid.DisplayLayout.Override.GroupByRowAppearance = appearance10;
			appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
			appearance16.ForeColor = System.Drawing.Color.Black;
			appearance16.ForceApplyResources = "FontData";
			this.mModelDrawingGrid.DisplayLayout.Override.HeaderAppearance = appearance16;
			this.mModelDrawingGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.mModelDrawingGrid.DisplayLayout.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.RepeatOnBreak;
			this.mModelDrawingGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
			this.mModelDrawingGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance11;
			this.mModelDrawingGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance15;
			appearance12.BackColor = System.Drawing.SystemColors.Window;
			appearance12.BorderColor = System.Drawing.Color.Silver;
			resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
			resources.ApplyResources(appearance12, "appearance12");
			appearance12.ForceApplyResources = "FontData|";
			this.mModelDrawingGrid.DisplayLayout.Override.RowAppearance = appearance12;
			appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			this.mModelDrawingGrid.DisplayLayout.Override.RowSelectorAppearance = appearance17;
			this.mModelDrawingGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.mModelDrawingGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
			resources.ApplyResources(appearance13, "appearance13");
			appearance13.ForceApplyResources = "FontData|";
			this.mModelDrawingGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
			appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
			scrollBarLook1.Appearance = appearance18;
			appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance19.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance19.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
			scrollBarLook1.ButtonAppearance = appearance19;
			appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance20.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
			scrollBarLook1.ThumbAppearance = appearance20;
			appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
			appearance21.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
			scrollBarLook1.TrackAppearance = appearance21;
			scrollBarLook1.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
			this.mModelDrawingGrid.DisplayLayout.ScrollBarLook = scrollBarLook1;
			this.mModelDrawingGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.mModelDrawingGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.mModelDrawingGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
			this.mModelDrawingGrid.EnableEventHandlers = true;
			this.mModelDrawingGrid.ExcludeColumns = null;
			this.mModelDrawingGrid.GridTranslate = true;
			this.mModelDrawingGrid.Name = "mModelDrawingGrid";
			this.mModelDrawingGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ModelDrawingGrid_InitializeRow);
			// 
			// mCancelButton
			// 
			resources.ApplyResources(this.mCancelButton, "mCancelButton");
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			// 
			// mOKButton
			// 
			resources.ApplyResources(this.mOKButton, "mOKButton");
			this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOKButton.Name = "mOKButton";
			this.mOKButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.mOKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// mModelDrawingDataSource
			// 
			this.mModelDrawingDataSource.AllowAdd = false;
			this.mModelDrawingDataSource.AllowDelete = false;
			this.mModelDrawingDataSource.Band.AllowAdd = Infragistics.Win.DefaultableBoolean.False;
			this.mModelDrawingDataSource.Band.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			ultraDataBand1.AllowAdd = Infragistics.Win.DefaultableBoolean.False;
			ultraDataBand1.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn2.DataType = typeof(bool);
			ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
			ultraDataColumn3.DataType = typeof(bool);
			ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
			ultraDataColumn4.DataType = typeof(bool);
			ultraDataColumn4.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
			ultraDataBand1.Columns.AddRange(new object[] {
			ultraDataColumn1,
			ultraDataColumn2,
			ultraDataColumn3,
			ultraDataColumn4});
			ultraDataBand1.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
			ultraDataBand2.AllowAdd = Infragistics.Win.DefaultableBoolean.False;
			ultraDataBand2.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			ultraDataColumn5.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn6.DataType = typeof(bool);
			ultraDataColumn6.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
			ultraDataColumn7.DataType = typeof(bool);
			ultraDataColumn7.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
			ultraDataBand2.Columns.AddRange(new object[] {
			ultraDataColumn5,
			ultraDataColumn6,
			ultraDataColumn7});
			ultraDataBand2.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
			ultraDataBand3.AllowAdd = Infragistics.Win.DefaultableBoolean.False;
			ultraDataBand3.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			ultraDataColumn8.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn9.DataType = typeof(bool);
			ultraDataColumn9.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
			ultraDataBand3.Columns.AddRange(new object[] {
			ultraDataColumn8,
			ultraDataColumn9});
			ultraDataBand3.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
			this.mModelDrawingDataSource.Band.ChildBands.AddRange(new object[] {
			ultraDataBand1,
			ultraDataBand2,
			ultraDataBand3});
			ultraDataColumn10.DataType = typeof(short);
			ultraDataColumn10.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn11.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			this.mModelDrawingDataSource.Band.Columns.AddRange(new object[] {
			ultraDataColumn10,
			ultraDataColumn11});
			this.mModelDrawingDataSource.Band.Key = "ModelBand";
			this.mModelDrawingDataSource.Band.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
			// 
			// mKeyLabel
			// 
			resources.ApplyResources(this.mKeyLabel, "mKeyLabel");
			appearance14.BackColor = System.Drawing.Color.Transparent;
			appearance14.Image = resources.GetObject("appearance14.Image");
			appearance14.ImageVAlign = Infragistics.Win.VAlign.Top;
			resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
			resources.ApplyResources(appearance14, "appearance14");
			appearance14.ForceApplyResources = "FontData|";
			this.mKeyLabel.Appearance = appearance14;
			this.mKeyLabel.Name = "mKeyLabel";
			// 
			// mUpdateButton
			// 
			resources.ApplyResources(this.mUpdateButton, "mUpdateButton");
			this.mUpdateButton.Name = "mUpdateButton";
			this.mUpdateButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.mUpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
			// 
			// mGraphicBanner
			// 
			this.mGraphicBanner.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.mGraphicBanner, "mGraphicBanner");
			this.mGraphicBanner.FontSize = 12;
			this.mGraphicBanner.IconImage = ((System.Drawing.Image)(resources.GetObject("mGraphicBanner.IconImage")));
			this.mGraphicBanner.Name = "mGraphicBanner";
			this.mGraphicBanner.TextColor = System.Drawing.Color.Empty;
			// 
			// DrawingSelectionForm
			// 
			this.AcceptButton = this.mOKButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mCancelButton;
			this.Controls.Add(this.mKeyLabel);
			this.Controls.Add(this.mInstructionLabel);
			this.Controls.Add(this.mGraphicBanner);
			this.Controls.Add(this.mUpdateButton);
			this.Controls.Add(this.mOKButton);
			this.Controls.Add(this.mCancelButton);
			this.Controls.Add(this.mModelDrawingGrid);
			this.Name = "DrawingSelectionForm";
			this.ShowInTaskbar = true;
			((System.ComponentModel.ISupportInitialize)(this.mModelDrawingGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mModelDrawingDataSource)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}

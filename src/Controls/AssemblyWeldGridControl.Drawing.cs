/*
 * Handles grid, toolbar and 3D view events for the weld grid: collapsing a row re-hides child band
 * headers, a weld standard combo change is confirmed through a dialog and applied as stored
 * commands, and a 3D draw callback labels inconsistent parts and welds across the instances of a
 * template assembly. Drawing reads mShowInconsistentParts, mShowInconsistentWelds and
 * mShowInconsistencyTemplateAssembly, which are set elsewhere in the class, and draws only while
 * the main form's weld panel is shown. The combo's Tag serves as a guard so that value changes
 * made in code are ignored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTree;
using Infragistics.Shared;

using TALLENEX.Shared.Controls;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Utility.Commands;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Geometry;
using TALLENEX.Applications.StruWalker.Controls.Welding;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public partial class AssemblyWeldGridControl : ACGridOptionsControl
	{
		#region Events

		private void Grid_AfterRowCollapsed( object sender, RowEventArgs e )
		{
			HideChildBandHeaders();
		}

		private void StandardCombo_ToolValueChanged( object sender, ToolEventArgs e )
		{
			if( e.Tool.Tag == null )
			{
				ComboBoxTool tool = e.Tool as ComboBoxTool;
				TALLENEX.Applications.StruWalker.Controls.Welding.Weld.WeldStandard standard = (TALLENEX.Applications.StruWalker.Controls.Welding.Weld.WeldStandard)tool.Value;
				// This will prompt the user for an option and if selected apply the change
				using( TALLENEX.Applications.StruWalker.Forms.WeldStandardChangeForm form = new TALLENEX.Applications.StruWalker.Forms.WeldStandardChangeForm( standard ) )
				{
					DialogResult result = form.ShowDialog();
					if( result == DialogResult.OK )
					{
						Controls.Welding.WeldBatchEditor batchEditor = new TALLENEX.Applications.StruWalker.Controls.Welding.WeldBatchEditor( mStruWalkerControl.StruWalkerDocument.Models );
						// The batch editor records one command per change; each is stored in the
						// command manager, and then only the assemblies it touched are refreshed.
						batchEditor.ChangeWeldStandard(mStruWalkerControl.StruWalkerDocument.Models, standard, form.Option );
						foreach( ICommand command in batchEditor.CommandList )
						{
							mCommandManager.Store( command );
						}
						UpdateAssemblies( batchEditor.ModifiedAssemblies );
					}
					else if( result == DialogResult.Cancel )
					{
						// The standard is the same as this weld currently has so changing the Combos value
						// to the same as the incoming value wont generate another event.
						// We set it to the other option then back.
						e.Tool.Tag = true;
						// This picks DSTV when the rejected standard is Message, and Message
						// otherwise.
						tool.Value = standard == TALLENEX.Applications.StruWalker.Controls.Welding.Weld.WeldStandard.Message ? TALLENEX.Applications.StruWalker.Controls.Welding.Weld.WeldStandard.DSTV : TALLENEX.Applications.StruWalker.Controls.Welding.Weld.WeldStandard.Message;
						e.Tool.Tag = null;
					}
				}
			}
		}

		private View3DControl.DrawResult View3D_DrawEvent( View3DControl view3DControl )
		{
			bool isWeldPanelShown = false;
			if( ParentForm != null )
			{
				// The weld panel's visibility gates all drawing; the callback returns CanContinue
				// either way.
				isWeldPanelShown = ( ParentForm as MainStruWalkerForm ).IsWeldPanelShown();
			}
			if( isWeldPanelShown )
			{
				if( mShowInconsistentParts != null || mShowInconsistentWelds != null )
				{
					// This is a distance in model units: labels are lifted this far above the
					// assembly, and LabelInconsistentEntity derives its leader offset from it.
					double labelLen = 200;

					AssemblyWelding welding = new AssemblyWelding( mShowInconsistencyTemplateAssembly );
					// The template sits at index 0, followed by the other instances in
					// OtherInstances order; these positions become the instance numbers shown in
					// every label.
					List<Assembly> allInstances = new List<Assembly>();
					allInstances.Add( mShowInconsistencyTemplateAssembly );
					foreach( AssemblyInstance instance in welding.OtherInstances )
					{
						allInstances.Add( instance.Instance );
					}
					
					if( mShowInconsistentParts != null )
					{
						foreach( KeyValuePair<Entity, List<Assembly>> pair in mShowInconsistentParts )
						{
							Entity Entity = pair.Key;
							List<Assembly> otherAssemblies = pair.Value;
							LabelInconsistentEntity( allInstances, Entity, otherAssemblies, StruCadSystemStrings.InconsistentPartLabelSingularCaption, StruCadSystemStrings.InconsistentPartLabelPluralCaption, StruCadSystemStrings.InconsistentPartLabelTemplateCaption, labelLen );
						}
					}
					if( mShowInconsistentWelds != null )
					{
						foreach( KeyValuePair<Welding.Weld, List<Assembly>> pair in mShowInconsistentWelds )
						{
							Welding.Weld weld = pair.Key;
							List<Assembly> otherAssemblies = pair.Value;
							LabelInconsistentEntity( allInstances, weld, otherAssemblies, StruCadSystemStrings.InconsistentWeldLabelSingularCaption, StruCadSystemStrings.InconsistentWeldLabelPluralCaption, StruCadSystemStrings.InconsistentWeldLabelTemplateCaption, labelLen );
						}
					}

					// TEMPLATE/INSTANCE_1 LABEL
					for( int i = 0; i < allInstances.Count; i++ )
					{
						Assembly instance = allInstances[i];
						String text;
						// where are we?
						if( instance == mShowInconsistencyTemplateAssembly )
						{
							// We are the template
							text = StruCadSystemStrings.TemplateCapsCaption;
						}
						else
						{
							// Our place in the line up..
							text = String.Format( "{0}_{1}", StruCadSystemStrings.InstanceCapsCaption, i );
						}
						// The centre of the Entities is used as the label point; to keep the label clear of the
						// entities it is lifted to the top of their BoundingBoxes.
						Vector3 centreOfEntities = Vector3.Zero;
						// Only the Z of this running maximum is used, to lift the label to the top
						// of the entities.
						Vector3 bbCorner = Vector3.Zero;
						foreach( Entity entity in instance.Entities )
						{
							centreOfEntities += entity.WorldCentre;
							bbCorner.X = Math.Max( bbCorner.X, entity.WorldBoundingBox.MaxPoint.X );
							bbCorner.Y = Math.Max( bbCorner.Y, entity.WorldBoundingBox.MaxPoint.Y );
							bbCorner.Z = Math.Max( bbCorner.Z, entity.WorldBoundingBox.MaxPoint.Z );
						}
						// The label point is the average of the entity centres; for example,
						// centres at X 0 and X 100 give X 50.
						centreOfEntities = centreOfEntities / instance.Entities.Count;
						Vector3 result = centreOfEntities;
						result.Z = bbCorner.Z;

						// For instance i = 2 the text is the instance caption followed by "_2",
						// placed labelLen above the highest point.
						Render.Impl.DrawTextWithBox( result + new Vector3( 0, 0, labelLen ), text, FontManager.HorizontalAlignment.Centre, FontManager.VerticalAlignment.Bottom, Color.Black, Color.LimeGreen, Color.Black, false );
					}
				}
			}

			return View3DControl.DrawResult.CanContinue;
		}

		private void LabelInconsistentEntity( List<Assembly> allInstances, Entity entity, List<Assembly> otherAssemblies, string singularLabel, string pluralLabel, string templateLabel, double labelLen )
		{
			// An alpha of 64 out of 255 makes the yellow highlight mostly transparent.
			Color colour = Color.FromArgb( 64, Color.Yellow );
			// This is the length of a cube diagonal, labelLen times the square root of 3; with 200
			// it is about 346.4, and it is used as both the X and the Y offset of the label.
			double extension = Math.Sqrt( labelLen * labelLen + labelLen * labelLen + labelLen * labelLen );
			Assembly assembly = entity.ParentAssembly;
			List<int> indicesOfConflictingInstances = new List<int>();
			foreach( Assembly instance in otherAssemblies )
			{
				if( allInstances.Contains( instance ) )
				{
					// Indices come from allInstances, so the template is 0 and the other instances
					// are 1 and up; an assembly that is not in that list is written as -1.
					indicesOfConflictingInstances.Add( allInstances.IndexOf( instance ) );
				}
				else
				{
					indicesOfConflictingInstances.Add( -1 );
				}
			}

			// For example, a template entity that conflicts with instances 1 and 3 gets the plural
			// caption plus ": 1,3", one conflict uses the singular caption, and an entity in any
			// other assembly just gets templateLabel.
			string stringToDraw;
			// Where are we?
			if( assembly == mShowInconsistencyTemplateAssembly )
			{
				// template, but we still need the format of the label +  def: "Template/Instances: x,y"
				stringToDraw = indicesOfConflictingInstances.Count == 1 ? singularLabel : pluralLabel;
				stringToDraw += ": ";
				for( int i = 0; i < indicesOfConflictingInstances.Count; i++ )
				{
					stringToDraw += indicesOfConflictingInstances[i].ToString();
					if( i != indicesOfConflictingInstances.Count - 1 )
						stringToDraw += ",";
				}
			}
			else
			{
				stringToDraw = templateLabel;
			}
			// The Text
			Render.Impl.DrawTextWithBox( entity.WorldCentre + new Vector3( extension, extension, 0 ), stringToDraw, FontManager.HorizontalAlignment.Left, FontManager.VerticalAlignment.Bottom, Color.Black, colour, Color.Black, false );
			// The line
			Render.Impl.DrawLine3d( entity.WorldCentre, entity.WorldCentre + new Vector3( extension, extension, 0 ), colour );
			// The highlight
			Render.Impl.SetBlendMode( TALLENEX.Shared.Graphics3D.RenderConst.BlendMode.Add );
			// Additive blending with the depth test off draws the leader and the box outline over
			// the model so they show through; the test is turned back on before the solid box, so
			// that box is hidden by nearer geometry.
			Render.Impl.DisableDepthStencilState( RenderConst.DepthStencilState.Test );

			Render.Impl.DrawLine3d( entity.WorldCentre, entity.WorldCentre + new Vector3( extension, extension, 0 ), colour );

			Render.Impl.PushMatrix();
			// The box is taken in the body's own space with an identity matrix, so the entity
			// transform is pushed to place it in the world; PopMatrix at the end undoes this,
			// after the blend mode is set back to NoAdd.
			Render.Impl.MultMatrix( entity.EntityTransform );
			// Not cached, less memory if a warning triangle or other highlighter is used
			Box entityBBox = entity.Body.GetBoundingBox( Matrix4.Identity );
			Render.Impl.DrawBoxOutline( entityBBox, colour );

			Render.Impl.EnableDepthStencilState( RenderConst.DepthStencilState.Test );
			Render.Impl.DrawBoxSolid( entityBBox, colour );

			Render.Impl.SetBlendMode( RenderConst.BlendMode.NoAdd );
			Render.Impl.PopMatrix();
		}

		#endregion
		
		protected override void Dispose( bool disposing )
		{
			// The grid's selection handler is unhooked whether or not disposing is true, before
			// the components and the base control are disposed.
			mGrid.AfterSelectChange -= new AfterSelectChangeEventHandler( Grid_AfterSelectChange );
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}
	}
}

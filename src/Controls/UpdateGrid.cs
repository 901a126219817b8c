/*
 * Spreads a value just written to one grid cell to the other items that share its mark. The edited
 * row's tag is a weak reference to the bound Entity or Assembly, and the column's tag is a weak
 * reference to an AttributeDefinition. The model source of the bound item decides which attribute
 * names play the roles of mark, profile, finish, material and the three dimensions. Dimension
 * edits are copied to every grid row with the same mark, while profile, finish and material edits
 * are copied only between entity rows. A mark edit renames matching entity marks in assemblies
 * that share the parent assembly's mark. A null or DBNull replacement removes the attribute
 * instead of setting it.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using TALLENEX.Shared.Controls;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public static class UpdateGrid
    {
        /// <summary>
        /// valueReplace is the new value, and valueFind, the old value, is used only by the mark
        /// branch. A column key outside the seven role names causes no change at all.
        /// </summary>
        public static void Update(UltraGridColumn col, UltraGridRow row, ACUltraGrid Grid, StruWalkerDocument Document, object valueFind, object valueReplace)
        {
            // The row is bound either to an entity or to an assembly, so the cast that does not
            // match yields null.
            var entitySenter = (((WeakReference)((Infragistics.Win.UltraWinDataSource.UltraDataRow)row.ListObject).Tag)).Target as Entity;
            var assembly = (((WeakReference)((Infragistics.Win.UltraWinDataSource.UltraDataRow)row.ListObject).Tag)).Target as Assembly;
            // If the row holds an entity, its model source wins; the assembly's source is used
            // only when there is no entity.
            var modelType = (entitySenter != null) ? entitySenter!.ParentModel!.Source : assembly!.ParentModel!.Source;

            // These are the default role names, which the switch below renames for some model
            // sources.
            string mark = "Mark";
            string profile = "Profile";
            string finish = "Finish";
            string material = "Material";
            string length = "Length";
            string width = "Width";
            string height = "Height";
            // Sources without a case keep the defaults. For example, one source maps the height
            // role to "Thickness" and material to "Grade", so an edit in a "Thickness" column is
            // treated as a dimension edit.
            switch (modelType)
            {
                case StruWalkerModel.ModelSource.NCS:
                    profile = "Description";
                    break;
                case StruWalkerModel.ModelSource.CADMATIC:
                    mark = "Piecemark";
                    profile = "Description";
                    finish = "Finish";
                    material = "Grade";
                    length = "Length";
                    width = "Width";
                    height = "Thickness";
                    break;
                case StruWalkerModel.ModelSource.PCA:
                    mark = "Mark";
                    profile = "Profile";
                    material = "Material";
                    length = "Length";
                    width = "Width";
                    height = "Height";
                    break;
            }

            var key = (((WeakReference)col.Tag).Target as AttributeDefinition)!.Key;
            // The column's attribute key is matched exactly and case-sensitively against these
            // role names.
            var ventilatedAttributes = new HashSet<string> {mark, profile, finish, material, length, width, height};
            if (ventilatedAttributes.Contains(key))
            {
                if (key == length || key == width || key == height)
                {
                    // Walks every data row of the grid, including the edited one, whose mark
                    // matches itself, so its own attribute is written as well.
                    foreach (UltraGridRow childRow in Grid.Rows.GetRowEnumerator(GridRowType.DataRow))
                    {
                        if (entitySenter != null)
                        {
                            var entitySibling = (((WeakReference)((Infragistics.Win.UltraWinDataSource.UltraDataRow)childRow.ListObject).Tag)).Target as Entity;

                            var mark1 = string.Empty;
                            var mark2 = string.Empty;
                            // Both items must carry a mark and the two marks must be equal. Rows
                            // bound to assemblies give a null sibling here and are skipped.
                            if (entitySibling!=null && entitySibling.GetAttribute(mark, out mark1) && entitySenter.GetAttribute(mark, out mark2) && mark1==mark2)
                            {
                                // On clearing, the cell becomes DBNull and the attribute is
                                // removed, and continue skips the SetAttribute below.
                                if ((valueReplace == null) || (valueReplace == DBNull.Value))
                                {
                                    ((Infragistics.Win.UltraWinDataSource.UltraDataRow)childRow.ListObject)[col.Key] = DBNull.Value;
                                    entitySibling.RemoveAttribute(((AttributeDefinition)((WeakReference)col.Tag).Target).Key);
                                    continue;
                                }
                                else
                                {
                                    ((Infragistics.Win.UltraWinDataSource.UltraDataRow)childRow.ListObject)[col.Key] = valueReplace;
                                }

                                // This line is reached only for a non-empty value, which is stored
                                // on the sibling entity after its cell has been updated.
                                entitySibling.SetAttribute(((AttributeDefinition)((WeakReference)col.Tag).Target).Key, valueReplace!);
                            }
                        }
                        else if (assembly != null)
                        {
                            var assemblysibling = (((WeakReference)((Infragistics.Win.UltraWinDataSource.UltraDataRow)childRow.ListObject).Tag)).Target as Assembly;

                            var mark1 = string.Empty;
                            var mark2 = string.Empty;
                            // Applies the same matching to assembly rows when the edited row is
                            // bound to an assembly.
                            if (assemblysibling != null && assemblysibling.GetAttribute(mark, out mark1) && assembly.GetAttribute(mark, out mark2) && mark1 == mark2)
                            {
                                if ((valueReplace == null) || (valueReplace == DBNull.Value))
                                {
                                    ((Infragistics.Win.UltraWinDataSource.UltraDataRow)childRow.ListObject)[col.Key] = DBNull.Value;
                                    assemblysibling.RemoveAttribute(key);
                                    continue;
                                }
                                else
                                {
                                    ((Infragistics.Win.UltraWinDataSource.UltraDataRow)childRow.ListObject)[col.Key] = valueReplace;
                                }

                                assemblysibling.SetAttribute(key, valueReplace!);
                            }
                        }
                    }
                }
                else if (key == profile || key == finish || key == material)
                {
                    foreach (UltraGridRow childRow in Grid.Rows.GetRowEnumerator(GridRowType.DataRow))
                    {
                        var entitySibling = (((WeakReference)((Infragistics.Win.UltraWinDataSource.UltraDataRow)childRow.ListObject).Tag)).Target as Entity;
                        // For these keys, values pass only from entity to entity, so when the
                        // edited row is an assembly this loop changes nothing.
                        if (entitySenter != null && entitySibling != null)
                        {
                            var mark1 = string.Empty;
                            var mark2 = string.Empty;
                            // The mark comparison is symmetric, so which out variable receives
                            // which mark does not matter.
                            if (entitySibling.GetAttribute(mark, out mark2) && entitySenter.GetAttribute(mark, out mark1) && mark2 == mark1)
                            {
                                if ((valueReplace == null) || (valueReplace == DBNull.Value))
                                {
                                    ((Infragistics.Win.UltraWinDataSource.UltraDataRow)childRow.ListObject)[col.Key] = DBNull.Value;
                                    entitySibling.RemoveAttribute(key);
                                    continue;
                                }
                                else
                                {
                                    ((Infragistics.Win.UltraWinDataSource.UltraDataRow)childRow.ListObject)[col.Key] = valueReplace;
                                }

                                entitySibling.SetAttribute(key, valueReplace!);
                            }
                        }
                    }
                }
                else if (key == mark && entitySenter != null)
                {
                    var parentMark = string.Empty;
                    // The rename is scoped by the parent assembly's mark. An entity with no parent
                    // assembly, or whose parent has no mark, changes nothing.
                    if ((entitySenter.ParentAssembly != null) && entitySenter.ParentAssembly!.GetAttribute<string>(mark, out parentMark))
                    {
                        // With more than one model loaded, the assemblies of every model are
                        // searched for the same mark; otherwise only the entity's own model is
                        // searched.
                        if (Document.Models.Count > 1)
                        {
                            foreach (var model in Document.Models)
                            {
                                foreach (var assemblySibling in model.Assemblies)
                                {
                                    var assemblySiblingMark = string.Empty;
                                    if ((assemblySibling!.GetAttribute<string>(mark, out assemblySiblingMark)) && (assemblySiblingMark==parentMark))
                                    {
                                        var smf = string.Empty;
                                        foreach (Entity item in assemblySibling.Entities)
                                        {
                                            // valueFind holds the old mark and is compared through
                                            // ToString. With valueFind "B12" and valueReplace
                                            // "B13", each entity marked "B12" in a matching
                                            // assembly becomes "B13". A null valueFind renames
                                            // nothing, and this branch does not write grid cells.
                                            if ((valueFind != null) && item.GetAttribute<string>(mark,out smf) && (smf == valueFind.ToString()))
                                            {
                                                if ((valueReplace == null) || (valueReplace == DBNull.Value))
                                                    item.RemoveAttribute(mark);
                                                else
                                                    item.SetAttribute(mark, valueReplace!);
                                            }
                                        }
                                   }
                                }
                            }
                        }
                        else
                        {
                            // Performs the same renaming as above, limited to the assemblies of
                            // the edited entity's own model.
                            foreach (var assemblySibling in entitySenter.ParentModel!.Assemblies)
                            {
                                var assemblySiblingMark = string.Empty;
                                if ((assemblySibling!.GetAttribute<string>(mark, out assemblySiblingMark)) && (assemblySiblingMark == parentMark))
                                {
                                    var smf = string.Empty;
                                    foreach (Entity item in assemblySibling.Entities)
                                    {
                                        if ((valueFind != null) && item.GetAttribute<string>(mark, out smf) && (smf == valueFind.ToString()))
                                        {
                                            if ((valueReplace == null) || (valueReplace == DBNull.Value))
                                                item.RemoveAttribute(mark);
                                            else
                                                item.SetAttribute(mark, valueReplace!);
                                        }
                                    }
                                }
                            }
                        }
                        
                    }

                }
            }
        }
    }
}

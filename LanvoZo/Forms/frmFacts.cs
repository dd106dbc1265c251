/*
 * Shows all stored facts in an editable master grid whose rows expand into the dimensions of each
 * fact's context, and writes edits back through one Entity Framework context held for the form's
 * lifetime. The grid is bound to the tracked local fact set, so rows added or removed there become
 * pending inserts and deletes. Concept, dimension and member cells store a term ID chosen from
 * term lookups and are drawn as "Prefix:Name". Committing a fact row runs saveFacts, which merges
 * new contexts and units equal to ones already seen before saving. AddingNew unhooks the
 * context-copying cell handlers, and saveFacts or a row deletion hooks them back, so those calls
 * come in pairs.
 */
using DevExpress.XtraBars;

using DevExpress.XtraGrid.Views.Base;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Garbebex.Data;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

namespace LanvoZo.Forms
{
    public partial class frmFacts : Garbebex.WinControls.Form.ExForm
    {/// <summary>
     /// Connection to database
     /// </summary>
        private SBRMEntities dbContext;

        /// <summary>
        /// Everything after the connection test needs the database; when the test fails the form
        /// still opens, with an empty grid and lookups that have no data.
        /// </summary>
        public frmFacts()
        {
            InitializeComponent();
            //get connection to the database
            dbContext = new SBRMEntities();
            // Opening and closing at once only proves the database can be reached; a DbException
            // here means the loads below would fail too.
            try
            {
                //check the connection
                dbContext.Database.Connection.Open();
                dbContext.Database.Connection.Close();
            }
            catch (System.Data.Common.DbException)
            {
                //display a message
                MessageBox.Show("The database file is not available. Try creating database first.");
                return;
            }
            //load in the dataSource
            dbContext.Facts.Load();
            //set the dataSource 
            factsBindingSource.DataSource = dbContext.Facts.Local.ToBindingList();

            //Bind the concept
            lookupGridConcept.DataSource = dbContext.Terms.
                Where(x => x.Category == 6).ToList();
            // The lookups store a term's ID in the cell. That is why the paste handler turns
            // "prefix:name" text into an ID and the display handler turns the ID back into text.
            // Each list is read once here, so terms added later appear only after the form is
            // reopened.
            lookupGridConcept.ValueMember = "ID";
            lookupGridConcept.DisplayMember = "Unbound";
            ////Bind the context dimension
            lookupGridDimension.DataSource = dbContext.Terms.
            Where(x => x.Category==2).ToList();
            lookupGridDimension.ValueMember = "ID";
            lookupGridDimension.DisplayMember = "Unbound";

            //Bind the dimension member
            lookupGridMember.DataSource = dbContext.Terms.
            Where(x => x.Category == 3).ToList();
            lookupGridMember.ValueMember = "ID";
            lookupGridMember.DisplayMember = "Unbound";
            // These three handlers give every fact row exactly one detail level named
            // "FactDimensions" and report it as never empty, so a fact with no dimensions can
            // still be expanded to add its first one.
            gridFacts.MasterRowGetRelationCount += (s, e) => e.RelationCount = 1;
            gridFacts.MasterRowEmpty += (s, e) => e.IsEmpty = false;
            gridFacts.MasterRowGetRelationName += (s, e) => e.RelationName = "FactDimensions";
        }
       

        /// <summary>
        /// Fires when a fact row is committed, including a new row, and saves every row in the grid
        /// rather than just this one.
        /// </summary>
        private void gridFacts_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            saveFacts();
        }
        /// <summary>
        /// A detail row holds a Dimension. The child list from gridFacts_MasterRowGetChildList is a
        /// separate list, so a new row has to be added to a context here by hand.
        /// </summary>
        private void gridDimensions_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            Dimension dimension = e.Row as Dimension;
            
            // ID 0 means a dimension not yet stored. It goes on a copy of the focused fact's
            // context rather than on the context itself, so other facts sharing that context keep
            // their dimensions; if a stored context already equals the copy, the fact is pointed
            // at it instead. Example: two facts share context C with no dimensions; adding
            // dimension D under the first gives it a copy C' holding D, and the second stays on C.
            if (dimension.ID == 0)
            {
                Fact fact = gridFacts.GetRow(gridFacts.FocusedRowHandle) as Fact;
                Context clonedContext = fact.Context.Copy(); 
                dimension.Context = clonedContext;
                clonedContext.AddDimension(dimension);
                var contexts=dbContext.Contexts.ToList();
               var foundContext= contexts.Where(x=>x.Equals(clonedContext)&& x!=clonedContext).FirstOrDefault();
                if(foundContext!=null) fact.Context = foundContext;
                else fact.Context = clonedContext;
                
            }

            // Also writes any dimension removals marked earlier by gridDimensions_RowDeleted.
            dbContext.SaveChanges();
        }
        /// <summary>
        /// Delete removes all selected rows in whichever view has focus, master or detail; both
        /// views allow multiple selection.
        /// </summary>
        private void exGridControl1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            DevExpress.XtraGrid.GridControl masterGridControl = (sender as DevExpress.XtraGrid.GridControl);
            GridView view = (GridView)masterGridControl.FocusedView;
            if (e.KeyCode == Keys.Delete)
            {
                view.DeleteSelectedRows();

            }
        }

        private void gridFacts_RowDeleted(object sender, DevExpress.Data.RowDeletedEventArgs e)
        {
            // A new row dropped before it was saved never reaches saveFacts: the context, period
            // and unit AddingNew made for it, still waiting to be added, go with it, and the cell
            // handlers AddingNew unhooked are hooked back here too.
            Fact fact = e.Row as Fact;
            // The loop detaches every entry still in the Added state, not only the dropped fact's,
            // so any other unsaved addition pending at that moment is dropped as well.
            if (fact.ID == 0)
                foreach (var entry in dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added).ToList())
                    entry.State = System.Data.Entity.EntityState.Detached;
            // Removing a row from the bound local list marks a stored fact as Deleted, which this
            // call writes.
            dbContext.SaveChanges();
            gridFacts.CellValueChanged -= gridFacts_CellValueChanged;
            gridFacts.CellValueChanging -= gridFacts_CellValueChanging;
            gridFacts.CellValueChanged += gridFacts_CellValueChanged;
            gridFacts.CellValueChanging += gridFacts_CellValueChanging;
        }
        /// <summary>
        /// Only marks the dimension for removal. The row leaves the database at the next
        /// SaveChanges, such as when a fact or dimension row is next committed.
        /// </summary>
        private void gridDimensions_RowDeleted(object sender, DevExpress.Data.RowDeletedEventArgs e)
        {
            Dimension dimension = e.Row as Dimension;
            dbContext.Dimensions.Remove(dimension);
        }

        /// <summary>
        /// Pasted concept text arrives as "prefix:name". Exactly two parts after splitting on ':'
        /// triggers a lookup by prefix and name, and a match replaces the cell value with the term
        /// ID the lookup column stores. Text with no colon, more than one colon, or no matching
        /// term is left as pasted. Example: "p:Revenue" becomes the ID of the term with prefix "p"
        /// and name "Revenue".
        /// </summary>
        private void gridFacts_ClipboardRowPasting(object sender, ClipboardRowPastingEventArgs e)
        {
            string concept = ((System.Collections.Generic.Dictionary<DevExpress.XtraGrid.Columns.GridColumn, object>)(e.Values))[colConceptAspect].ToString();
            string[] values = concept.Split(':');
            if (values.Count()==2)
            {
                string prefix = values[0];
                string name = values[1];
                var foundTerm = dbContext.Terms.Where(x => x.Prefix == prefix && x.Name == name).FirstOrDefault();
                if (foundTerm != null)
                {
                        ((System.Collections.Generic.Dictionary<DevExpress.XtraGrid.Columns.GridColumn, object>)(e.Values))[colConceptAspect] = foundTerm.ID;
                }
            }
            // When the first check found a term, the value is now an ID whose text has no colon,
            // so this second check leaves it unchanged.
            concept = ((System.Collections.Generic.Dictionary<DevExpress.XtraGrid.Columns.GridColumn, object>)(e.Values))[colConceptAspect].ToString();
            string[] values2 = concept.Split(':');
            if (values2.Count() == 2)
            {
                string prefix = values2[0];
                string name = values2[1];
                var foundTerm = dbContext.Terms.Where(x => x.Prefix == prefix && x.Name == name).FirstOrDefault();
                if (foundTerm != null)
                {
                    ((System.Collections.Generic.Dictionary<DevExpress.XtraGrid.Columns.GridColumn, object>)(e.Values))[colConceptAspect] = foundTerm.ID;
                }
            }
        }

        /// <summary>
        /// Fills the "Unbound" QName column of the concept popup with "Prefix:Name", the same form
        /// the paste handler parses. Rows that are not terms, such as the Dimension rows of
        /// gridDimensions, which also raise this event, get no value.
        /// </summary>
        private void gridConcept_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            Term term = e.Row as Term;
            if (term != null)
            {
                
                e.Value = string.Format("{0}:{1}",term.Prefix,term.Name);
            }
        }

        /// <summary>
        /// Shared by the concept, dimension and member editors. The cell holds a term ID, so the
        /// text is rebuilt as "Prefix:Name" with a database query each time it is requested; a null
        /// value keeps the editor's empty NullText.
        /// </summary>
        private void lookupGridConcept_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                var termId = Convert.ToInt64(e.Value);
                Term foundTerm = dbContext.Terms.Where(x => x.ID == termId).FirstOrDefault();
                // A value that matches no term (one deleted since) keeps the editor's own text.
                if (foundTerm != null)
                    e.DisplayText = string.Format("{0}:{1}", foundTerm.Prefix, foundTerm.Name);
            }
        }

        /// <summary>
        /// Called when a fact row is expanded. The detail grid gets a new list built from the
        /// fact's context dimensions, so rows added to it do not reach Context.Dimensions by
        /// themselves.
        /// </summary>
        private void gridFacts_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            GridView gridView = sender as GridView;
            Fact fact= gridView.GetRow(e.RowHandle) as Fact;
            var dimensions = fact.Context.Dimensions.ToList();
            BindingList<Dimension> dataList = new BindingList<Dimension>(dimensions);
            e.ChildList = dataList;
        }

        /// <summary>
        /// Runs when the grid's new-item row creates a fact. The cell handlers are unhooked so that
        /// filling in the new row does not copy or swap its fresh context; saveFacts or
        /// gridFacts_RowDeleted hook them back.
        /// </summary>
        private void factsBindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            gridFacts.CellValueChanged -= gridFacts_CellValueChanged;
            gridFacts.CellValueChanging -= gridFacts_CellValueChanging;
            // Each new fact gets its own new context with an empty period and dimension list, plus
            // an empty unit. Once the fact joins the tracked list these become pending inserts,
            // which saveFacts merges or detaches.
            Context context = new Context();
            context.Period = new Period();
            context.Dimensions = new List<Dimension>();
            Unit unit = new Unit();

            Fact fact = dbContext.Facts.Create();
            fact.Context = context;
            fact.Unit = unit;
            e.NewObject = fact;
        }

        /// <summary>
        /// Walks every fact in the grid in order and folds new contexts and units into the first
        /// equal one seen in this pass, then saves once. Example: two new rows with the same entity
        /// and period and no dimensions; the first row's context is kept, the second's context and
        /// period are detached and that fact is pointed at the first, so one context is inserted
        /// for both facts.
        /// </summary>
        private void saveFacts()
        {
            List<Context> savedContexts= new List<Context>();
            List<Unit> savedUnits = new List<Unit>();
            foreach (var f in factsBindingSource)
            {
                Fact fact = f as Fact;
                Context context = fact.Context;
                Period period = fact.Context.Period;
                var dimensions=fact.Context.Dimensions.ToList();
                Unit unit = fact.Unit;
                // Equals compares contexts by value, while the reference check skips the context
                // itself. A duplicate is therefore another row's context with the same content
                // that was already kept during this pass; only a context not yet saved counts as
                // one, since a saved one has no Added entry to detach.
                var foundContext = savedContexts.Where(x => x.Equals(context) && x != context && dbContext.Entry(context).State == System.Data.Entity.EntityState.Added).FirstOrDefault();
                if (foundContext!=null)
                {
                    var contextState = dbContext.ChangeTracker.Entries().Where(x => x.State==System.Data.Entity.EntityState.Added && x.Entity==context).FirstOrDefault();
                    var periodState = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == period).FirstOrDefault();
                    // Detaching the period and each dimension along with the context keeps them
                    // from being inserted as rows of a context that no fact uses any more.
                    contextState.State = System.Data.Entity.EntityState.Detached;
                    periodState.State = System.Data.Entity.EntityState.Detached;
                    foreach (var dimension in dimensions)
                    {
                        var dimensionState = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == dimension).FirstOrDefault();
                        dimensionState.State = System.Data.Entity.EntityState.Detached;
                    }
                    fact.Context = foundContext;
                }
                else
                {
                    savedContexts.Add(context);
                }
                // IsNull decides whether the unit has content. An empty unit is not merged but
                // detached below, so no unit row is inserted for it.
                if (unit!=null && !unit.IsNull())
                {

                    UnitMeasure num = unit.UnitMeasure;
                    UnitMeasure den = unit.UnitMeasure1;
                    // Units follow the same rule as contexts, without the Added check. A later
                    // unit equal to an earlier one in this pass is detached together with its num
                    // measure and, when present, its den measure, and the fact takes the earlier
                    // unit.
                    var foundUnit= savedUnits.Where(x => x.Equals(unit) && x != unit).FirstOrDefault();
                    if ( foundUnit!=null)
                    {
                        var unitState = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == unit).FirstOrDefault();
                        var unitMeasureState = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == num).FirstOrDefault();

                        if (den != null)
                        {
                            var unitMeasure1State = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == den).FirstOrDefault();
                            unitState.State=System.Data.Entity.EntityState.Detached;
                            unitMeasureState.State = System.Data.Entity.EntityState.Detached;
                            unitMeasure1State.State = System.Data.Entity.EntityState.Detached;
                        }
                        else
                        {
                            unitState.State = System.Data.Entity.EntityState.Detached;
                            unitMeasureState.State = System.Data.Entity.EntityState.Detached;
                        }
                        
                        fact.Unit = foundUnit;
                    }
                    else
                    {
                        savedUnits.Add(unit);
                    }
                }
                else
                {
                    if(unit!=null)
                    {
                        var unitState = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == unit).FirstOrDefault();
                        unitState.State = System.Data.Entity.EntityState.Detached;
                    }
                   
                }
            }

            dbContext.SaveChanges();
            // AddingNew unhooks the cell handlers while a new row is created, and they are hooked
            // back up here, after the save (or when the row is deleted). Removing them first keeps
            // each handler attached once, even if this runs several times.
            gridFacts.CellValueChanged -= gridFacts_CellValueChanged;
            gridFacts.CellValueChanging -= gridFacts_CellValueChanging;
            gridFacts.CellValueChanged += gridFacts_CellValueChanged;
            gridFacts.CellValueChanging += gridFacts_CellValueChanging;
        }




        /// <summary>
        /// Repeats the merge pass of saveFacts and saves, but leaves the cell handlers as they are;
        /// the designer creates this button hidden.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            List<Context> savedContexts = new List<Context>();
            List<Unit> savedUnits = new List<Unit>();
            foreach (var f in factsBindingSource)
            {
                Fact fact = f as Fact;
                Context context = fact.Context;
                Period period = fact.Context.Period;
                var dimensions = fact.Context.Dimensions.ToList();
                Unit unit = fact.Unit;
                var foundContext = savedContexts.Where(x => x.Equals(context) && x != context && dbContext.Entry(context).State == System.Data.Entity.EntityState.Added).FirstOrDefault();
                if (foundContext != null)
                {
                    var contextState = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == context).FirstOrDefault();
                    var periodState = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == period).FirstOrDefault();
                    contextState.State = System.Data.Entity.EntityState.Detached;
                    periodState.State = System.Data.Entity.EntityState.Detached;
                    foreach (var dimension in dimensions)
                    {
                        var dimensionState = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == dimension).FirstOrDefault();
                        dimensionState.State = System.Data.Entity.EntityState.Detached;
                    }
                    fact.Context = foundContext;
                }
                else
                {
                    savedContexts.Add(context);
                }
                if (unit != null && !unit.IsNull())
                {

                    UnitMeasure num = unit.UnitMeasure;
                    UnitMeasure den = unit.UnitMeasure1;
                    var foundUnit = savedUnits.Where(x => x.Equals(unit) && x != unit).FirstOrDefault();
                    if (foundUnit != null)
                    {
                        var unitState = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == unit).FirstOrDefault();
                        var unitMeasureState = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == num).FirstOrDefault();

                        if (den != null)
                        {
                            var unitMeasure1State = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == den).FirstOrDefault();
                            unitState.State = System.Data.Entity.EntityState.Detached;
                            unitMeasureState.State = System.Data.Entity.EntityState.Detached;
                            unitMeasure1State.State = System.Data.Entity.EntityState.Detached;
                        }
                        else
                        {
                            unitState.State = System.Data.Entity.EntityState.Detached;
                            unitMeasureState.State = System.Data.Entity.EntityState.Detached;
                        }

                        fact.Unit = foundUnit;
                    }
                    else
                    {
                        savedUnits.Add(unit);
                    }
                }
                else
                {
                    if (unit != null)
                    {
                        var unitState = dbContext.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added && x.Entity == unit).FirstOrDefault();
                        unitState.State = System.Data.Entity.EntityState.Detached;
                    }

                }
            }

            // Writes the contexts, units and facts kept by the pass above, along with any pending
            // dimension removals.
            dbContext.SaveChanges();
        }

        /// <summary>
        /// Runs after an entity or period cell is written. The edited context is compared with
        /// every stored context, and an equal one other than itself replaces it on the fact, so
        /// facts that end up with the same entity and period share one context row. With no match,
        /// the fact keeps the copy made in gridFacts_CellValueChanging.
        /// </summary>
        private void gridFacts_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView != null)
            {
                if (e.Column == colCalendarPeriodAspect || e.Column == colReportingEntityAspect)
                {
                    Fact fact = gridView.GetRow(e.RowHandle) as Fact;
                    Context context = fact.Context;
                    var contexts = dbContext.Contexts.ToList();
                    var foundContext = contexts.Where(x => x.Equals(context) && x != context).FirstOrDefault();
                    if(foundContext!=null) fact.Context= foundContext;
                }
            }
        }

        /// <summary>
        /// Runs while an entity or period cell is being edited, before the value is written. Those
        /// columns are bound through Context, so the fact first gets its own copy and the edit does
        /// not change a context other facts share.
        /// </summary>
        private void gridFacts_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView != null)
            {
                if (e.Column == colCalendarPeriodAspect || e.Column == colReportingEntityAspect)
                {
                    Fact fact = gridView.GetRow(e.RowHandle) as Fact;
                    fact.Context = fact.Context.Copy();
                }
            }
        }
    }
}

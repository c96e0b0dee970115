/*
 * Keeps chart items of one kind in a list and turns chart mouse input into selecting, dragging,
 * locking, adding and deleting them, reporting each through events. The Visible, Enable,
 * Selectable and AddNew flags gate the entry points. Within one gesture, OnMouseDown may add an
 * item through the subclass and select the last one. OnMouseMove then drags the selected unlocked
 * item and raises ComponentChanging. OnMouseUp raises ComponentAdded once for a new item, then
 * either calls the delete hook when yOut is set or raises ComponentChanged. Subclasses supply
 * drawing, resizing, the cursor and the add, move and delete behaviour.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PribeRex.Spektr.GUI.Components.ChartComponents;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components
{
    public abstract class MyChartComponent<T> : List<T>,IMyChartComponent where T: MyChartComponentBase
    {

        public delegate void MyChartComponentDelegate(MyChartComponentBase e);
        public delegate void MyChartComponentIndexChangedDelegate(int index);
        public event MyChartComponentDelegate Selected;
        public event MyChartComponentIndexChangedDelegate SelectionChanged;
        public event MyChartComponentDelegate ComponentChanged;
        public event MyChartComponentDelegate ComponentAdded;
        public event MyChartComponentDelegate ComponentChanging;
        public event MyChartComponentDelegate ComponentDeleted;

        /// <summary>
        /// This raiser and the changed, changing and deleted raisers index by SelectedIndex, so
        /// they throw ArgumentOutOfRangeException when it is -1 or past the end.
        /// </summary>
        protected void OnSelected()
        {
            // Copying to a local keeps the null check and the call on the same delegate, even if a
            // handler unsubscribes in between.
            var handler = Selected;
            if (handler != null) handler(this[SelectedIndex]);
        }

        protected void OnSelectionChanged()
        {
            var handler = SelectionChanged;
            if (handler != null) handler(SelectedIndex);
        }

        protected void OnComponentChanged()
        {
            var handler = ComponentChanged;
            if (handler != null) handler(this[SelectedIndex]);
        }

        protected void OnComponentChanging()
        {            
            var handler = ComponentChanging;
            if (handler != null) handler(this[SelectedIndex]);
        }

        protected void OnComponentAdded(MyChartComponentBase component)
        {                        
            var handler = ComponentAdded;
            if (handler != null) handler(component);
        }

        protected void OnComponentDeleted()
        {
            var handler = ComponentDeleted;            
            if (handler != null) handler(this[SelectedIndex]);
        }

        /// <summary>
        /// Set when a mouse-down added an item; cleared on mouse-up after ComponentAdded is raised.
        /// </summary>
        private bool _newAdded;
        /// <summary>
        /// Set by a drag move; mouse-up uses it to finish the drag with a change or a delete, then
        /// clears it.
        /// </summary>
        private bool _changing;
        

        public MyTChart Parent { get; set; }

        protected MyChartComponent()
        {
            // The backing field starts at 0, so this assignment counts as a change and runs the
            // selection raisers.
            SelectedIndex = -1;
            Selectable = false;
            Visible = true;
            Enable = true;
            EnableToChange = true;
        }

        /// <summary>
        /// Добавлять новые или нет
        /// </summary>
        public bool AddNew { get; set; }
        /// <summary>
        /// Видны или нет объекты компонента
        /// </summary>
        public bool Visible { get; set; }
        /// <summary>
        /// Доступны ли объекты компонента
        /// </summary>
        public bool Enable { get; set; }
        /// <summary>
        /// Можно ли менять расположение компонентов
        /// </summary>
        public bool EnableToChange { get; set; }

        private int _selectedIndex;
        
        /// <summary>
        /// Текущий выбранный объект
        /// </summary>
        public int SelectedIndex
        {

            get
            {
                return _selectedIndex;
            }
            set
            {
                // Events fire only on a real change. SelectionChanged comes before Selected, and
                // Selected is skipped when the selection is cleared to -1.
                if (_selectedIndex != value)
                {
                    _selectedIndex = value;                    
                    OnSelectionChanged();
                    if (value != -1)
                    {
                        OnSelected();
                    }
                    
                }
                
            }
        }

        public bool Selectable { get; set; }
        public bool ShowAlways { get; set; }

        /// <summary>
        /// Находится ли точка x,y в области объекта
        /// </summary>        
        public bool IsOnLine(int x, int y)
        {
            // Enable is not checked here, so a disabled component still reports hover.
            if (!Visible || !Selectable) return false;
            return IsOnLineInternal(x, y);
        }

        protected virtual bool IsOnLineInternal(int x, int y)
        {
            // Locked items are ignored for hover, but InternalTrySelect does not check Locked, so
            // a click can still select them.
            return this.Any(i =>!i.Locked && i.IsOn(x, y));
        }

        protected virtual bool InternalTrySelect(int x, int y)
        {
            bool rez = false;
            // Scans in list order and selects the first item hit, so earlier items win where items
            // overlap.
            for (int i = 0; i < Count; i++)
            {
                var item = this[i];
                if (item.IsOn(x, y))
                {
                    SelectedIndex = i;
                    rez = true;
                    break;
                }
            }            
            return rez;
        }

        protected virtual bool InternalTryLock(int x, int y)
        {
            bool rez = false;
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].IsOn(x, y))
                {
                    // Toggles the lock of the first item hit, so clicking again unlocks it.
                    this[i].Locked = !this[i].Locked;
                    rez = true;
                    break;
                }
            }
            return rez;
        }

        public bool TrySelect(int x, int y)
        {
            if (!Visible || !Enable || !Selectable) return false;
            // Clears the selection first, so a miss leaves nothing selected. Clicking the same
            // item again goes through -1 and back, which raises Selected once more.
            SelectedIndex = -1; 
            return InternalTrySelect(x, y);
        }

        public bool TryLock(int x, int y)
        {
            if (!Visible || !Selectable) return false;
            return InternalTryLock(x, y);
        }

        public void OnMouseMove(MouseEventArgs e, double argumentX,double argumentY)
        {
            if (!Visible || !Selectable) return;
            // A drag needs a selected, unlocked item; ComponentChanging is raised after the
            // subclass has moved the item, so handlers see the new position.
            if (Count > 0 && SelectedIndex != -1 && !this[SelectedIndex].Locked)
            {
                _changing = true;
                InternalOnMouseMove(e, argumentX, argumentY);
                OnComponentChanging();
            }            
        }

        public void OnMouseDown(MouseEventArgs e, double argumentX,double argumentY)
        {
            if (!Visible || !Selectable) return;
            if (AddNew)
            {
                // The subclass result is ignored and the last item is selected, on the assumption
                // that the subclass appended it; on an empty list this gives -1.
                InternalOnMouseDown(e, argumentX,argumentY);
                SelectedIndex = Count - 1;
                _newAdded = true;
            }
        }

        public bool OnMouseUp(MouseEventArgs mouseEventArgs, double argument,bool xOut,bool yOut)
        {
            if (!Visible || !Selectable) return false;
            bool rez = false;
            // ComponentAdded is raised once per added item, before the drag is finished.
            if ((SelectedIndex != -1) && AddNew && _newAdded)                                
            {
                _newAdded = false;
                OnComponentAdded(this[SelectedIndex]);                
            }
            
            if ((SelectedIndex != -1) && _changing)                                       
            {                
                // A drag that ends with yOut set goes to the delete hook instead of raising
                // ComponentChanged; the return value reports whether an item was deleted.
                if (yOut)
                {
                    rez = InternalOnDeleting(mouseEventArgs, argument);
                }
                else
                {                    
                    OnComponentChanged();
                }
                _changing = false;
            }
            return rez;
        }

        protected virtual bool InternalOnDeleting(MouseEventArgs e, double argument)
        {
            // By default nothing is deleted; subclasses override this to remove the item.
            return false;
        }

        protected abstract void InternalOnMouseMove(MouseEventArgs e, double argumentX, double argumentY);

        protected abstract bool InternalOnMouseDown(MouseEventArgs e, double argumentX, double argumentY);

        public abstract void Draw(Graphics e, Rectangle bounds);

        public abstract void SetNewSize(IDiagramToPoint convertor);

        public abstract Cursor Cursor { get; }
    }
}

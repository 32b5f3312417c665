// Stand-in for the framework's charting (System.Windows.Forms.DataVisualization.Charting), which is an empty
// shell on Mono: the collections of areas, series, points, legends, titles and strip lines. Names are unique
// within a collection; an element added without a name gets "<Type>1", "<Type>2", ...
using System;
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public abstract class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly object owner;

        internal ChartElementCollection(object owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            base.InsertItem(index, item);
            item.Owner = owner;
            Changed();
        }

        protected override void SetItem(int index, T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            base.SetItem(index, item);
            item.Owner = owner;
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            Chart chart = owner as Chart ?? (owner is ChartElement ? ((ChartElement)owner).Chart : null);
            if (chart != null)
            {
                chart.InvalidateChart();
            }
        }
    }

    public abstract class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        internal ChartNamedElementCollection(object owner) : base(owner)
        {
        }

        /// <summary>The element with that name, or null.</summary>
        public T FindByName(string name)
        {
            foreach (T item in this)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>Gets the element with that name (throws if there is none); setting replaces it or adds the
        /// value when no element has that name.</summary>
        public T this[string name]
        {
            get
            {
                T item = FindByName(name);
                if (item == null)
                {
                    throw new ArgumentException(String.Format("A chart element with the name '{0}' could not be found in the '{1}'.", name, GetType().Name));
                }
                return item;
            }
            set
            {
                int index = IndexOf(FindByName(name));
                if (index < 0)
                {
                    Add(value);
                }
                else
                {
                    this[index] = value;
                }
            }
        }

        protected override void InsertItem(int index, T item)
        {
            CheckName(item, null);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            CheckName(item, this[index]);
            base.SetItem(index, item);
        }

        private void CheckName(T item, T replaced)
        {
            if (item.Name.Length == 0)
            {
                int number = 1;
                while (FindByName(typeof(T).Name + number) != null)
                {
                    number++;
                }
                item.Name = typeof(T).Name + number;
            }
            T existing = FindByName(item.Name);
            if (existing != null && existing != replaced)
            {
                throw new ArgumentException(String.Format("A chart element with the name '{0}' already exists in the '{1}'.", item.Name, GetType().Name));
            }
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart)
        {
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart)
        {
        }

        /// <summary>Adds a new series with that name and returns it.</summary>
        public Series Add(string name)
        {
            Series series = new Series(name);
            Add(series);
            return series;
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart) : base(chart)
        {
        }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart chart) : base(chart)
        {
        }

        /// <summary>Adds a title showing that text and returns it.</summary>
        public Title Add(string text)
        {
            Title title = new Title();
            title.Text = text;
            Add(title);
            return title;
        }
    }

    public class StripLinesCollection : ChartElementCollection<StripLine>
    {
        internal StripLinesCollection(Axis axis) : base(axis)
        {
        }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        internal DataPointCollection(Series series) : base(series)
        {
        }

        /// <summary>Adds a point and returns its index.</summary>
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }
    }
}

using System;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Data;

namespace NorreVan
{
    /// <summary>
    /// Wraps one chart Series and keeps a copy of its source rows, so shifting, scaling and capping
    /// can always be recomputed from the original values.
    /// </summary>
    public class SerieClass
    {
        private System.Windows.Forms.DataVisualization.Charting.Series _Series;
        /// <summary>
        /// Bron van de data van deze serie
        /// </summary>
        public string SourceName
        {
            // Strips the display name out of the data source name; throws if Title was never
            // assigned, because no constructor sets it.
            get { return Title.DataSourceName.Replace(Title.DisplayName, ""); }
        }
        /// <summary>
        /// Chart serie
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Series Series
        {
            get { return _Series; }
        }
        private System.Data.DataTable _originalDataPoints;
        /// <summary>
        /// Originele data punten
        /// </summary>
        public System.Data.DataTable OriginalDataPoints
        {
            get { return _originalDataPoints; }
        }

        /// <summary>
        /// Kept so that moveSerieOfOriginalPointVertical, which rebuilds X from the originals as
        /// well, passes the horizontal offset on instead of losing it.
        /// </summary>
        public int currentDeltaX = 0;   //bijhouden van deltaX zodat dit nog gebruikt kan worden bij selectedChange
        private double _multiplierX = 1.0;  //huidige vermenigvuldinggroote van X-as.
        private double _multiplierY = 1.0;  //huidige vermenigvuldingsgrote van Y-as
        public Title Title;
        public bool EnableSlider = false;
        public bool EnableMultiplier = false;
        /// <summary>
        /// -1 means no cap; any value above -1 clips plotted Y values to this maximum.
        /// </summary>
        private int _maxValue = -1;

        /// <summary>
        /// Holds the raw, uncapped and unshifted points, one per source row, in the same order as
        /// _Series.Points.
        /// </summary>
        private DataPoint[] _OriginalPoints;
        /// <summary>
        /// Constructor voor een nieuwe serie.
        /// </summary>
        /// <param name="dt">De bron data van deze chart</param>
        /// <param name="name">De naam van de chart</param>
        /// <param name="xvalue">De X-as datapunten</param>
        /// <param name="yvalue">De Y-as datapunten</param>
        /// <param name="sct">De type chart</param>
        /// <param name="ChartLineSize">De breedte van de lijn</param>
        /// <param name="c">De kleur van de lijn</param>
        public SerieClass(System.Data.DataTable dt, string name, string xvalue, string yvalue, System.Windows.Forms.DataVisualization.Charting.SeriesChartType sct, int ChartLineSize, System.Drawing.Color c)
        {
            // This overload does not set _maxValue, so no cap applies.
            _Series = new System.Windows.Forms.DataVisualization.Charting.Series();
            _Series.XValueMember = xvalue;
            _Series.YValueMembers = yvalue;
            _Series.ChartType = sct;
            _Series.BorderWidth = ChartLineSize;
            _Series.Name = name;
            _Series.Color = c;
            _originalDataPoints = dt;
            generatePoints();
        }

        /// <summary>
        /// Geeft de mogelijkheid om een identieke serie aanmaken te kunnen. Nieuwe data kan worden gebruikt.
        /// Waarom? Als bepaalde objecten worden toegevoegd aan een chart is het voor te stellen dat de instance referentie verdwijnt. 
        /// Door het klonen van de SerieClass is dit opgelost alleen dan zijn de referenties niet meer hetzelfde.
        /// </summary>
        /// <param name="copyOff">
        /// De SerieClass die moet worden gekloond</param>
        /// <param name="newDt">Optioneel kan nieuwe data worden meegegeven.</param>
        public SerieClass(SerieClass copyOff, System.Data.DataTable newDt)
        {
            // Copies only the display settings; the cap, multipliers, current shift and Title stay
            // at their defaults on the copy.
            _Series = new System.Windows.Forms.DataVisualization.Charting.Series();
            _Series.XValueMember = copyOff.Series.XValueMember;
            _Series.YValueMembers = copyOff.Series.YValueMembers;
            _Series.ChartType = copyOff.Series.ChartType;
            _Series.BorderWidth = copyOff.Series.BorderWidth;
            _Series.Name = copyOff.Series.Name;
            _Series.Color = copyOff.Series.Color;
            // Passing null here makes generatePoints throw, so newDt is required in practice
            // despite the summary.
            _originalDataPoints = newDt;
            generatePoints();
        }

        /// <summary>
        /// Constructor voor een nieuwe serie met een mogelijkheid om de maximale waarden te beperken.
        /// </summary>
        /// <param name="dt">Data van de chart</param>
        /// <param name="name">Naam van de chart</param>
        /// <param name="xvalue">X-as data</param>
        /// <param name="yvalue">Y-as data</param>
        /// <param name="sct">Type chart</param>
        /// <param name="ChartLineSize">Grootte van de chartlijn</param>
        /// <param name="maxValue">De maximale waarde van y</param>
        public SerieClass(System.Data.DataTable dt, string name, string xvalue, string yvalue, System.Windows.Forms.DataVisualization.Charting.SeriesChartType sct, int ChartLineSize, int maxValue = -1)
        {
            // No colour is set, so the chart picks the series colour.
            _Series = new System.Windows.Forms.DataVisualization.Charting.Series();
            _Series.XValueMember = xvalue;
            _Series.YValueMembers = yvalue;
            _Series.ChartType = sct;
            _Series.BorderWidth = ChartLineSize;
            _Series.Name = name;
            _originalDataPoints = dt;
            _maxValue = maxValue;
            generatePoints();
        }

        private void generatePoints()
        {
            // Each cell is parsed from its string form with the invariant culture; a value that is
            // not a number, or a DBNull, makes construction throw a FormatException.
            _OriginalPoints = new DataPoint[_originalDataPoints.Rows.Count];
            
            //datapoints moeten in orde zijn anders een rare chart
            for (int i = 0; i < _originalDataPoints.Rows.Count; i++)
            {
                // The plotted point is capped; for example, with _maxValue 4000 a row with Y 5200
                // is drawn at 4000.
                DataPoint p = new DataPoint(
                    double.Parse(_originalDataPoints.Rows[i][_Series.XValueMember].ToString(), CultureInfo.InvariantCulture),
                    _maxValue > -1 && double.Parse(_originalDataPoints.Rows[i][_Series.YValueMembers].ToString(), CultureInfo.InvariantCulture) > _maxValue ? _maxValue :
                    double.Parse(_originalDataPoints.Rows[i][_Series.YValueMembers].ToString(), CultureInfo.InvariantCulture));
                // The row is stored on the point so handlers can find the source data behind a
                // clicked point.
                p.Tag = _originalDataPoints.Rows[i];
                _Series.Points.Add(p);

                // The stored original keeps the uncapped Y, so rescaling later can bring back
                // values that are under the cap at the new scale.
                DataPoint p1 = new DataPoint(
                   double.Parse(_originalDataPoints.Rows[i][_Series.XValueMember].ToString(), CultureInfo.InvariantCulture),
                   double.Parse(_originalDataPoints.Rows[i][_Series.YValueMembers].ToString(), CultureInfo.InvariantCulture));
                _OriginalPoints[i] = p1;
            }

            // A line needs two points, so a single point is drawn as a marker.
            if (_OriginalPoints.Length == 1)
            {
                _Series.ChartType = SeriesChartType.FastPoint;
            }
        }
        /// <summary>
        /// Reset de datapunten.
        /// </summary>
        public void resetPoints()
        {
            _Series.Points.Clear();
            // Clearing first avoids doubling the points; _OriginalPoints is rebuilt from the same
            // table.
            generatePoints();
        }

        /// <summary>
        /// De serie op een andere X-posistie schuiven
        /// </summary>
        /// <param name="deltaX">De posistie op de x-as waar de serie moet komen.</param>
        public void moveSerieX(int deltaX)
        {
            moveSerie(deltaX, 0);
        }
        /// <summary>
        /// De serie op een andere Y-posistie schuiven.
        /// </summary>
        /// <param name="deltaY">De posistie op de y-as waar de serie moet komen.</param>
        public void moveSerieY(int deltaY)
        {
            moveSerie(0, deltaY);
        }

        /// <summary>
        /// Verschuift de serie.
        /// </summary>
        /// <param name="deltaX">Horizontaal verschuiven.</param>
        /// <param name="deltaY">Verticaal verschuiven.</param>
        public void moveSerie(int deltaX, int deltaY)
        {
            // Works on the current plotted values, so repeated calls add up; the cap is not
            // applied again here.
            for (int i = 0; i < _Series.Points.Count; i++)
            {
                _Series.Points[i].XValue += deltaX;
                _Series.Points[i].YValues[0] += deltaY;
            }
        }

        /// <summary>
        /// Vermenigvuldigen van de serie.
        /// Als een deltaX en deltaY van 0 wordt gegeven kan de serie verdwijnen. Omdat de punten X 0 worden en Y 0 worden.
        /// </summary>
        /// <param name="deltaX">De horizontale vermenigvuldiging.</param>
        /// <param name="deltaY">De verticale vermenigvuldiging.</param>
        public void multiplySerie(int deltaX, int deltaY)
        {
            // Multiplies the current values, so calls compound; for example, two calls with 2 give
            // a factor of 4.
            for (int i = 0; i < _Series.Points.Count; i++)
            {
                _Series.Points[i].XValue *= deltaX;
                _Series.Points[i].YValues[0] *= deltaY;
            }
        }

        /// <summary>
        /// Verschuift de serie overeenkomstig met de originele punten.
        /// </summary>
        /// <param name="deltaX">Horizontaal verschuiven.</param>
        public void moveSerieOfOriginalPointHorizontal(int deltaX)
        {
            currentDeltaX = deltaX;
            moveSerieOfOriginalPoint(deltaX, 0);
        }
        /// <summary>
        /// Verschuift de serie overeenkomstig met de originele punten.
        /// </summary>
        /// <param name="deltaY">Verticaal verschuiven.</param>
        public void moveSerieOfOriginalPointVertical(int deltaY)
        {
            moveSerieOfOriginalPoint(currentDeltaX, deltaY);
        }

        /// <summary>
        /// Verschuift de serie overeenkomstig met de originele punten.
        /// </summary>
        /// <param name="deltaX">Horizontaal verschuiven.</param>
        /// <param name="deltaY">Verticaal verschuiven.</param>
        public void moveSerieOfOriginalPoint(int deltaX, int deltaY)
        {
            for (int i = 0; i < _Series.Points.Count; i++)
            {
                // The shift is applied before the multiplier: an original X of 10 with deltaX 5
                // and _multiplierX 2 gives 30.
                _Series.Points[i].XValue = (_OriginalPoints[i].XValue + deltaX) * _multiplierX;
                // Y is capped after shifting and scaling, using the originals, so repeated calls
                // replace each other instead of adding up.
                _Series.Points[i].YValues[0] = _maxValue > -1 && ((_OriginalPoints[i].YValues[0] + deltaY) * _multiplierY) > _maxValue ? _maxValue : (_OriginalPoints[i].YValues[0] + deltaY) * _multiplierY;
            }
        }

        /// <summary>
        /// Vermenigvuldigen van de serie overeenkomstig met de originele waarde.
        /// Als een deltaX en deltaY van 0 wordt gegeven kan de serie verdwijnen. Omdat de punten X 0 worden en Y 0 worden.
        /// </summary>
        /// <param name="deltaX">De horizontale vermenigvuldiging.</param>
        /// <param name="deltaY">De verticale vermenigvuldiging.</param>
        public void multiplySerieFromOriginal(double deltaX, double deltaY)
        {
            for (int i = 0; i < _Series.Points.Count; i++)
            {
                // An axis whose factor is unchanged is left as it is, which keeps any shift on
                // that axis; a new factor drops that axis's shift.
                if (_multiplierX != deltaX)
                {
                    _Series.Points[i].XValue = _OriginalPoints[i].XValue * deltaX;
                }
                if (_multiplierY != deltaY)
                {
                    _Series.Points[i].YValues[0] = _maxValue > -1 && ((_OriginalPoints[i].YValues[0] * deltaY) > _maxValue) ? _maxValue : _OriginalPoints[i].YValues[0] * deltaY;
                }
            }
            // The factors are saved after the loop so the comparisons above see the previous
            // values.
            _multiplierX = deltaX;
            _multiplierY = deltaY;
        }
        /// <summary>
        /// Vermenigvuldigen van de serie overeenkomstig met de originele waarde.
        /// Als een deltaX en deltaY van 0 wordt gegeven kan de serie verdwijnen. Omdat de punten X 0 worden en Y 0 worden.
        /// </summary>
        /// <param name="deltaX">De horizontale vermenigvuldiging.</param>
        public void multiplySerieFromOriginalHorizontal(double deltaX)
        {
            // Y stays at 1, so a vertical factor set earlier counts as changed and is reset to the
            // originals.
            multiplySerieFromOriginal(deltaX, 1);
        }
        /// <summary>
        /// Vermenigvuldigen van de serie overeenkomstig met de originele waarde.
        /// Als een deltaX en deltaY van 0 wordt gegeven kan de serie verdwijnen. Omdat de punten X 0 worden en Y 0 worden.
        /// </summary>
        /// <param name="deltaY">De verticale vermenigvuldiging.</param>
        public void multiplySerieFromOriginalVertical(double deltaY)
        {
            multiplySerieFromOriginal(1, deltaY);
        }
    }
}

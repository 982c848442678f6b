// Stand-in for the DotNet.Highcharts library (not served on NuGet): holds only the members that
// HomeController.Dashboard calls, and renders the chart's options as a script for the Highcharts
// JavaScript library (npm package highcharts), which draws the chart in the browser.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using DotNet.Highcharts.Helpers;
using DotNet.Highcharts.Options;

namespace DotNet.Highcharts
{
    public class Highcharts : IHtmlString
    {
        readonly string name;
        Chart chart;
        Title title;
        Subtitle subtitle;
        XAxis xAxis;
        YAxis yAxis;
        Legend legend;
        Series[] series;

        public Highcharts(string name) { this.name = name; }

        public Highcharts InitChart(Chart chart) { this.chart = chart; return this; }
        public Highcharts SetTitle(Title title) { this.title = title; return this; }
        public Highcharts SetSubtitle(Subtitle subtitle) { this.subtitle = subtitle; return this; }
        public Highcharts SetXAxis(XAxis xAxis) { this.xAxis = xAxis; return this; }
        public Highcharts SetYAxis(YAxis yAxis) { this.yAxis = yAxis; return this; }
        public Highcharts SetLegend(Legend legend) { this.legend = legend; return this; }
        public Highcharts SetSeries(Series[] series) { this.series = series; return this; }

        public string ToHtmlString()
        {
            string container = name + "_container";
            StringBuilder options = new StringBuilder("{ chart: ");
            options.Append(ScriptWriter.Write(chart ?? new Chart(), "renderTo: '" + container + "'"));
            options.Append(", title: ").Append(ScriptWriter.Write(title, null));
            options.Append(", subtitle: ").Append(ScriptWriter.Write(subtitle, null));
            options.Append(", xAxis: ").Append(ScriptWriter.Write(xAxis, null));
            options.Append(", yAxis: ").Append(ScriptWriter.Write(yAxis, null));
            options.Append(", legend: ").Append(ScriptWriter.Write(legend, null));
            options.Append(", series: ").Append(ScriptWriter.Write(series, null)).Append(" }");
            return "<div id=\"" + container + "\"></div>\n<script type=\"text/javascript\">\n"
                + "var " + name + "; document.addEventListener('DOMContentLoaded', function () { "
                + name + " = new Highcharts.Chart(" + options + "); });\n</script>";
        }

        public override string ToString() { return ToHtmlString(); }
    }
}

namespace DotNet.Highcharts.Enums
{
    public enum ChartTypes { Column }
    public enum AxisTypes { Category }
}

namespace DotNet.Highcharts.Helpers
{
    public class BackColorOrGradient
    {
        public BackColorOrGradient(Color color) { Color = color; }
        public Color Color { get; private set; }
    }

    public class Data
    {
        public Data(object[] data) { Values = data; }
        public object[] Values { get; private set; }
    }
}

namespace DotNet.Highcharts.Options
{
    public class Chart
    {
        public Enums.ChartTypes? Type { get; set; }
        public BackColorOrGradient BackgroundColor { get; set; }
        public string Style { get; set; }
        public Color? BorderColor { get; set; }
        public int? BorderRadius { get; set; }
        public int? BorderWidth { get; set; }
    }

    public class Title { public string Text { get; set; } }
    public class Subtitle { public string Text { get; set; } }
    public class XAxisTitle { public string Text { get; set; } public string Style { get; set; } }
    public class YAxisTitle { public string Text { get; set; } public string Style { get; set; } }

    public class XAxis
    {
        public Enums.AxisTypes? Type { get; set; }
        public XAxisTitle Title { get; set; }
        public string[] Categories { get; set; }
    }

    public class YAxis
    {
        public YAxisTitle Title { get; set; }
        public bool? ShowFirstLabel { get; set; }
        public bool? ShowLastLabel { get; set; }
        public double? Min { get; set; }
    }

    public class Legend
    {
        public bool? Enabled { get; set; }
        public Color? BorderColor { get; set; }
        public int? BorderRadius { get; set; }
        public BackColorOrGradient BackgroundColor { get; set; }
    }

    public class Series
    {
        public string Name { get; set; }
        public Data Data { get; set; }
    }

    // Writes an options object as a JavaScript object literal; a Style string is written as the object it describes.
    static class ScriptWriter
    {
        public static string Write(object value, string first)
        {
            if (value == null) return "null";
            if (value is string) return HttpUtility.JavaScriptStringEncode((string)value, true);
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is Enum) return "'" + value.ToString().ToLowerInvariant() + "'";
            if (value is Color) return "'" + ColorTranslator.ToHtml((Color)value) + "'";
            if (value is BackColorOrGradient) return Write(((BackColorOrGradient)value).Color, null);
            if (value is Data) return Write(((Data)value).Values, null);
            if (value is IConvertible) return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(v => Write(v, null))) + "]";
            var members = value.GetType().GetProperties().Where(p => p.GetValue(value) != null)
                .Select(p => char.ToLowerInvariant(p.Name[0]) + p.Name.Substring(1) + ": "
                    + (p.Name == "Style" ? "{ " + p.GetValue(value) + " }" : Write(p.GetValue(value), null)));
            if (first != null) members = new[] { first }.Concat(members);
            return "{ " + string.Join(", ", members) + " }";
        }
    }
}

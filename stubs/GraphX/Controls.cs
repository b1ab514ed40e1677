// Plain stand-in for the GraphX graph renderer, which NuGet does not serve: a canvas that lays a
// graph out on a circle and draws it, and a control that scales its content to fit.
using GraphX.Common.Models;
using GraphX.Logic.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GraphX.Controls
{
    /// <summary>
    /// Canvas that draws a graph: each vertex as its text on a circle, each edge as a line from its
    /// source to its target with its text as the label.
    /// </summary>
    public class GraphArea<TVertex, TEdge, TGraph> : Canvas
        where TVertex : VertexBase
        where TEdge : EdgeBase<TVertex>
        where TGraph : QuickGraph.BidirectionalGraph<TVertex, TEdge>
    {
        private readonly Random _random = new Random();
        private TGraph? _graph;
        private bool _drawEdges;
        private bool _bindDataContext;
        private bool _showEdgesLabels;
        private bool _alignEdgesLabels;

        public GXLogicCore<TVertex, TEdge, TGraph>? LogicCore { get; set; }

        /// <summary>
        /// Raised when GenerateGraph has drawn the graph.
        /// </summary>
        public event EventHandler? GenerateGraphFinished;

        public void ShowAllEdgesLabels()
        {
            _showEdgesLabels = true;
        }

        /// <summary>
        /// Turns each edge label along its edge.
        /// </summary>
        public void AlignAllEdgesLabels()
        {
            _alignEdgesLabels = true;
        }

        public void ClearLayout(bool removeVisuals, bool removeGraph, bool removeLogicCore)
        {
            if (removeVisuals) Children.Clear();
            if (removeGraph) _graph = null;
            if (removeLogicCore) LogicCore = null;
        }

        public void GenerateGraph(TGraph graph, bool drawEdges, bool bindDataContext)
        {
            _graph = graph;
            _drawEdges = drawEdges;
            _bindDataContext = bindDataContext;
            Draw(graph.Vertices.ToList());
            GenerateGraphFinished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lays the last generated graph out again, with its vertices in a new order on the circle.
        /// </summary>
        public void RelayoutGraph()
        {
            if (_graph != null) Draw(_graph.Vertices.OrderBy(vertex => _random.Next()).ToList());
        }

        public void PrintDialog(string description, double margin)
        {
            var dialog = new System.Windows.Controls.PrintDialog();
            if (dialog.ShowDialog() != true) return;

            var page = new DrawingVisual();
            using (var context = page.RenderOpen())
            {
                context.DrawRectangle(new VisualBrush(this), null, new Rect(margin, margin, ActualWidth, ActualHeight));
            }
            dialog.PrintVisual(page, description);
        }

        private void Draw(List<TVertex> order)
        {
            Children.Clear();
            double horizontalGap = LogicCore?.DefaultOverlapRemovalAlgorithmParams.HorizontalGap ?? 0;
            double verticalGap = LogicCore?.DefaultOverlapRemovalAlgorithmParams.VerticalGap ?? 0;

            // Each vertex takes an arc of the circle as long as its size and the gap.
            var vertexElements = new Dictionary<TVertex, FrameworkElement>();
            var arcs = new Dictionary<TVertex, double>();
            foreach (var vertex in order)
            {
                var element = new Border
                {
                    BorderBrush = Brushes.Black,
                    BorderThickness = new Thickness(1),
                    Background = Brushes.White,
                    Padding = new Thickness(4),
                    Child = new TextBlock { Text = vertex.ToString() }
                };
                if (_bindDataContext) element.DataContext = vertex;
                element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                vertexElements[vertex] = element;
                arcs[vertex] = Math.Max(element.DesiredSize.Width + horizontalGap, element.DesiredSize.Height + verticalGap);
            }
            double radius = arcs.Values.Sum() / (2 * Math.PI);
            double border = vertexElements.Values.Select(e => Math.Max(e.DesiredSize.Width, e.DesiredSize.Height)).DefaultIfEmpty(0).Max();
            double middle = border + radius;

            var centers = new Dictionary<TVertex, Point>();
            double passedArc = 0;
            foreach (var vertex in order)
            {
                double angle = (passedArc + arcs[vertex] / 2) / radius;
                centers[vertex] = new Point(middle + radius * Math.Cos(angle), middle + radius * Math.Sin(angle));
                passedArc += arcs[vertex];
            }

            if (_drawEdges)
            {
                foreach (var edge in _graph!.Edges)
                {
                    Point source = centers[edge.Source];
                    Point target = centers[edge.Target];
                    var line = new Line { X1 = source.X, Y1 = source.Y, X2 = target.X, Y2 = target.Y, Stroke = Brushes.Gray, StrokeThickness = 1 };
                    if (_bindDataContext) line.DataContext = edge;
                    Children.Add(line);
                    if (_showEdgesLabels) AddEdgeLabel(edge, source, target);
                }
            }

            foreach (var vertex in order)
            {
                var element = vertexElements[vertex];
                SetLeft(element, centers[vertex].X - element.DesiredSize.Width / 2);
                SetTop(element, centers[vertex].Y - element.DesiredSize.Height / 2);
                Children.Add(element);
            }

            Width = 2 * middle;
            Height = 2 * middle;
        }

        private void AddEdgeLabel(TEdge edge, Point source, Point target)
        {
            var label = new TextBlock { Text = edge.ToString(), Background = Brushes.White, RenderTransformOrigin = new Point(0.5, 0.5) };
            label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            if (_alignEdgesLabels)
            {
                // The text is turned along the edge but never upside down.
                double angle = Math.Atan2(target.Y - source.Y, target.X - source.X) * 180 / Math.PI;
                if (angle > 90) angle -= 180;
                if (angle < -90) angle += 180;
                label.RenderTransform = new RotateTransform(angle);
            }
            SetLeft(label, (source.X + target.X - label.DesiredSize.Width) / 2);
            SetTop(label, (source.Y + target.Y - label.DesiredSize.Height) / 2);
            Children.Add(label);
        }
    }

    /// <summary>
    /// Shows its content scaled.
    /// </summary>
    public class ZoomControl : ContentControl
    {
        /// <summary>
        /// Scales the content so that it fills the control, keeping its proportions.
        /// </summary>
        public void ZoomToFill()
        {
            if (Content is FrameworkElement content && content.Width > 0 && content.Height > 0)
            {
                double scale = Math.Min(ActualWidth / content.Width, ActualHeight / content.Height);
                content.LayoutTransform = new ScaleTransform(scale, scale);
            }
        }
    }
}

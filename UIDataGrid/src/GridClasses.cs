/*
 * Models a grid's content as rows of cells. Each Cell holds its grid position, a raw Value,
 * styling flags and a reference to the WPF element that displays it. SetValue,
 * SetContainerBackgroundColor and SetBorderBackgroundColor copy state onto that element after
 * testing its runtime type, so Container (and Border, for the border painter) must be assigned
 * before these calls show anything. The subclasses add only fields and constructors that seed
 * Value, Color and type-specific flags; they add no behavior of their own. Cast failures in the
 * setters are caught and shown in a message box naming the cell's column and row.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Controls;


namespace UIDataGrid
{
    /// <summary>
    /// Holds the cells of one grid row; the constructor starts with an empty list, so Cells is
    /// non-null unless it is reassigned.
    /// </summary>
    public class Row
    {
        public List<Cell> Cells;

        public Row()
        {
            Cells = new List<Cell>();
        }
    }

    public class Cell
    {
        /// <summary>
        /// Row and Col appear in the error messages from the setters; nothing in these classes
        /// assigns them.
        /// </summary>
        public int Row;
        public int Col;

        /// <summary>
        /// Held as object, this is the element that displays the cell. The setters recognize
        /// TextBlock, TextBox, ComboBox, CheckBox, RadioButton, Button, Grid and Image, and do
        /// nothing for any other type.
        /// </summary>
        public object Container;
        /// <summary>
        /// The runtime type must match what SetValue casts to for the container: string for
        /// TextBlock, TextBox, ComboBox, Button and Grid, and bool for CheckBox and RadioButton.
        /// </summary>
        public object Value;

        /// <summary>
        /// Only stored; SetColor and the constructors never repaint the container from it.
        /// </summary>
        public GridColor Color;
        public Border Border;

        public HCellAlignment HorizontalAlignment;
        public VCellAlignment VerticalAlignment;
        public bool Bold;
        public string Style;

        /// <summary>
        /// Among the constructors here, only ButtonCell(bool) sets this.
        /// </summary>
        public bool Hidden;

        public Cell()
        {

        }

        /// <summary>
        /// Value is assigned before any cast, so a failed cast leaves Value updated but the display
        /// unchanged. For example, with Col 2, Row 5 and a CheckBox container, passing "yes" makes
        /// the bool cast throw, and the box shows "Column:2 Row: 5" followed by the exception text.
        /// A null value clears text containers but throws on the bool casts.
        /// </summary>
        public void SetValue(object value)
        {
            try
            {
                Value = value;

                if (Container != null)
                {
                    if (Container is TextBlock)
                    {
                        var c = (TextBlock)Container;
                        c.Text = (string)Value;
                    }
                    else
                    {
                        if (Container is TextBox)
                        {
                            var c = (TextBox)Container;
                            c.Text = (string)Value;
                        }
                        else
                        {
                            if (Container is ComboBox)
                            {
                                var c = (ComboBox)Container;
                                c.SelectedItem = (string)Value;
                            }
                            else
                            {
                                if (Container is CheckBox)
                                {
                                    var c = (CheckBox)Container;
                                    c.IsChecked = (bool)Value;
                                }
                                else
                                {
                                    if (Container is RadioButton)
                                    {
                                        var c = (RadioButton)Container;
                                        c.IsChecked = (bool)Value;
                                    }
                                    else
                                    {
                                        if (Container is Button)
                                        {
                                            var c = (Button)Container;
                                            c.Content = (string)Value;
                                        }
                                        else
                                        {
                                            // A Grid container is expected to hold a Rectangle at
                                            // child 0 and a TextBlock at child 1. The same string
                                            // becomes both the label text and, through
                                            // UniversalGrid.ConvertToColor, the rectangle's fill.
                                            // A Grid with fewer children throws, and the catch
                                            // below reports it.
                                            if (Container is Grid)
                                            {
                                                var grid = (Grid)Container;

                                                var rect = (Rectangle)grid.Children[0];
                                                var label = (TextBlock)grid.Children[1];

                                                label.Text = (string)Value;
                                                rect.Fill = new SolidColorBrush(UniversalGrid.ConvertToColor((string)Value));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from any branch above, so a bad cast never propagates out of
                // SetValue.
                MessageBox.Show("Column:" + Col.ToString() + " Row: " + Row.ToString() + " " + ex.Message);
            }
        }

        /// <summary>
        /// Copies only the Source of the given Image onto an Image container; the path object
        /// itself is not kept. There is no catch here, so a null path throws to the caller when
        /// Container is an Image.
        /// </summary>
        public void SetPath(Image path)
        {
            if (Container != null)
            {
                if (Container is Image)
                {
                    var c = (Image)Container;

                    c.Source = path.Source;
                }
            }
        }

        /// <summary>
        /// Only records the color; no element is repainted.
        /// </summary>
        public void SetColor(GridColor color)
        {
            Color = color;
        }

        /// <summary>
        /// Only text and combo containers are painted, and the Border is left as it is. The value
        /// must be a Brush or null; null clears the background, and any other type is reported
        /// through the message box.
        /// </summary>
        public void SetContainerBackgroundColor(object value)
        {
            try
            {
                if (Container != null)
                {
                    if (Container is TextBlock)
                    {
                        var c = (TextBlock)Container;
                        c.Background = (Brush)value;
                    }
                    else
                    {
                        if (Container is TextBox)
                        {
                            var c = (TextBox)Container;
                            c.Background = (Brush)value;
                        }
                        else
                        {
                            if (Container is ComboBox)
                            {
                                var c = (ComboBox)Container;
                                c.Background = (Brush)value;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Column:" + Col.ToString() + " Row: " + Row.ToString() + " " + ex.Message);
            }
        }

        public void SetBorderBackgroundColor(object value)
        {
            try
            {
                // With no Border, nothing is painted, not even the container.
                if (Border != null)
                {
                    // The container gets the same brush, so its own background does not show over
                    // the border's color. Container is not null-checked here because the type
                    // tests are simply false for null.
                    Border.Background = (Brush)value;

                    if (Container is TextBlock)
                    {
                        var c = (TextBlock)Container;
                        c.Background = (Brush)value;
                    }
                    else
                    {
                        if (Container is TextBox)
                        {
                            var c = (TextBox)Container;
                            c.Background = (Brush)value;
                        }
                        else
                        {
                            if (Container is ComboBox)
                            {
                                var c = (ComboBox)Container;
                                c.Background = (Brush)value;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Column:" + Col.ToString() + " Row: " + Row.ToString() + " " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Every constructor except the one that takes a color sets Color to the same fixed
    /// GridColor(255, 255, 255).
    /// </summary>
    public class TextBoxCell : Cell
    {
        public TextBoxCell()
        {
            Value = "";
            Color = new GridColor(255, 255, 255);
        }

        public TextBoxCell(string text)
        {
            Value = text;
            Color = new GridColor(255, 255, 255);
        }

        /// <summary>
        /// Only this overload sets the alignments and Bold; the others leave the enums at their
        /// default value and Bold false.
        /// </summary>
        public TextBoxCell(string text, HCellAlignment hAlignment, VCellAlignment vAlignment, bool bold)
        {
            HorizontalAlignment = hAlignment;
            VerticalAlignment = vAlignment;
            Value = text;
            Color = new GridColor(255, 255, 255);
            Bold = bold;
        }

        public TextBoxCell(string text, GridColor ccolor)
        {
            Value = text;
            Color = ccolor;
        }
    }
    /// <summary>
    /// Every constructor that takes no height sets Height to -1.
    /// </summary>
    public class ButtonCell : Cell
    {
        public bool Enabled;
        public double Height;

        public ButtonCell()
        {
            Value = "";
            Enabled = true;
            Height = -1;
        }

        public ButtonCell(string text)
        {
            Value = text;
            Enabled = true;
            Height = -1;
        }

        public ButtonCell(string text, bool enabled)
        {
            Value = text;
            Enabled = enabled;
            Height = -1;
        }

        /// <summary>
        /// Unlike the other overloads, this one does not set Enabled, so it stays false.
        /// </summary>
        public ButtonCell(bool hidden)
        {
            Value = "";
            Hidden = hidden;
            Height = -1;
        }

        public ButtonCell(string text, bool enabled, double height)
        {
            Value = text;
            Enabled = enabled;
            Height = height;
        }

        public ButtonCell(string text, bool enabled, double height, bool bold)
        {
            Value = text;
            Enabled = enabled;
            Height = height;
            Bold = bold;
        }

        public ButtonCell(string text, bool enabled, double height, bool bold, string style)
        {
            Value = text;
            Enabled = enabled;
            Height = height;
            Bold = bold;
            Style = style;
        }
    }
    /// <summary>
    /// The constructors set only Value, leaving Color and ColorContainer unassigned.
    /// </summary>
    public class ColorCell : Cell
    {
        public Rectangle ColorContainer;

        public ColorCell()
        {
            Value = "";
        }

        public ColorCell(string text)
        {
            Value = text;
        }
    }
    /// <summary>
    /// Constructors without a color argument use the fixed GridColor(255, 255, 255). Constructors
    /// without a readOnly argument set ReadOnly to false.
    /// </summary>
    public class EditBoxCell : Cell
    {
        public bool ReadOnly;

        public EditBoxCell()
        {
            Value = "";
            Color = new GridColor(255, 255, 255);
            ReadOnly = false;
        }

        public EditBoxCell(string text)
        {
            Value = text;
            Color = new GridColor(255, 255, 255);
            ReadOnly = false;
        }

        public EditBoxCell(string text, bool readOnly)
        {
            Value = text;
            Color = new GridColor(255, 255, 255);
            ReadOnly = readOnly;
        }

        public EditBoxCell(string text, bool readOnly, string style)
        {
            Value = text;
            Color = new GridColor(255, 255, 255);
            ReadOnly = readOnly;
            Style = style;
        }

        public EditBoxCell(string text, GridColor ccolor)
        {
            Value = text;
            Color = ccolor;
            ReadOnly = false;
        }
    }
    /// <summary>
    /// Value is a bool to match SetValue's bool cast for CheckBox containers, defaulting to false
    /// when no value is given.
    /// </summary>
    public class CheckBoxCell : Cell
    {
        public CheckBoxCell()
        {
            Value = false;
            Color = new GridColor(255, 255, 255);
        }

        public CheckBoxCell(bool value)
        {
            Value = value;
            Color = new GridColor(255, 255, 255);
        }

        public CheckBoxCell(bool value, GridColor ccolor)
        {
            Value = value;
            Color = ccolor;
        }

        public CheckBoxCell(GridColor ccolor)
        {
            Value = false;
            Color = ccolor;
        }
    }
    /// <summary>
    /// Value is a bool, as with CheckBoxCell, but Color is never set here.
    /// </summary>
    public class RadioCell : Cell
    {
        public RadioCell()
        {
            Value = false;
        }

        public RadioCell(bool value)
        {
            Value = value;
        }
    }
    /// <summary>
    /// Enabled defaults to true where no flag is passed. Editable is set only by the overload that
    /// takes it and is otherwise false. Nothing checks that Value appears in List.
    /// </summary>
    public class ListCell : Cell
    {
        public List<string> List;
        public bool Enabled;
        public bool Editable;

        public ListCell()
        {
            List = new List<string>();
            Value = "";
            Enabled = true;
        }

        public ListCell(List<string> list, string value)
        {
            // The caller's list is stored by reference, so later changes to it are seen through
            // this cell, and a null list is accepted.
            List = list;
            Value = value;
            Enabled = true;
        }

        public ListCell(List<string> list, string value, bool enabled, bool editable)
        {
            List = list;
            Value = value;
            Enabled = enabled;
            Editable = editable;
        }

        public ListCell(List<string> list, string value, bool enabled)
        {
            List = list;
            Value = value;
            Enabled = enabled;
        }

        public ListCell(List<string> list, string value, bool enabled, string style)
        {
            List = list;
            Value = value;
            Enabled = enabled;
            Style = style;
        }
    }
    public class TextButtonCell : Cell
    {
        public TextButtonCell()
        {
            Value = "";
        }

        public TextButtonCell(string text)
        {
            Value = text;
        }
    }
    /// <summary>
    /// ImgPath is only stored; SetPath takes an Image rather than this string.
    /// </summary>
    public class ImgButtonCell : Cell
    {
        public string ImgPath;

        public ImgButtonCell()
        {
            Value = "";
            ImgPath = "";
        }

        public ImgButtonCell(string value, string path)
        {
            Value = value;
            ImgPath = path;
        }
    }
    /// <summary>
    /// Mirrors ImgButtonCell: Value and ImgPath default to empty strings, and ImgPath is not read
    /// by any method here.
    /// </summary>
    public class ImgCell : Cell
    {
        public string ImgPath;

        public ImgCell()
        {
            Value = "";
            ImgPath = "";
        }

        public ImgCell(string value, string path)
        {
            Value = value;
            ImgPath = path;
        }
    }
}

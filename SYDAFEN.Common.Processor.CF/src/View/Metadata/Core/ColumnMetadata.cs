/*
 * Holds grid column settings on top of control metadata: column type, visibility, width, divider
 * width, header styling and toggle state. Every constructor runs Init, directly or through the
 * ControlMetadata constructor, to default AutoSize to AllCells, width to 50 and visibility to
 * Normal. The button and column constructors then overlay their own values. Alignment is derived
 * lazily from the column type, and an implicit conversion turns a column back into ButtonMetadata
 * with its toggle state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Domain.Metadata.Core;

namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
	public class ColumnMetadata : ControlMetadata, ISectionMember
	{
		private ColumnType _columnType;
		private int _dividerWidth;

		public ColumnMetadata()
		{
			Init();
		}

		public ColumnMetadata(PropertyMetadata metadata)
			: base(metadata)
		{
			Init();
		}

        /// <summary>
        /// For buttons, Name falls back to Property when empty, visibility is forced to Normal, and
        /// HasTool is turned off.
        /// </summary>
        public ColumnMetadata(ButtonMetadata metadata)
            : this((ControlMetadata)metadata)
        {
			Init();

			IsToggle = metadata.IsToggle;

			if (string.IsNullOrEmpty(Name))
			{
				Name = Property;
			}

			ColumnVisibility = ColumnVisibility.Normal;
			HasTool = false;
        }

        public ColumnMetadata(ColumnMetadata metadata)
			: this((ControlMetadata)metadata)
        {
            AutoSize = metadata.AutoSize;
            ColumnType = metadata.ColumnType;
            ColumnVisibility = metadata.ColumnVisibility;
            FirstSectionFirstFocus = metadata.FirstSectionFirstFocus;
            HasRightHandBorder = metadata.HasRightHandBorder;
            HeaderAlignment = metadata.HeaderAlignment;
		    HeaderFont = metadata.HeaderFont;
            Index = metadata.Index;
            IsToggle = metadata.IsToggle;
			// A source with no width falls back to 50.
			Width = metadata.Width ?? 50;

			if (metadata.DividerWidth != 0)
			{
				DividerWidth = metadata.DividerWidth;
			}
        }

		public ColumnMetadata(ControlMetadata metadata)
			: base(metadata)
		{
			Init();
		}

		public override HorizontalAlignment? Alignment
		{
			// On first read, CodeButton and TreeStanceButton columns centre and other types use
			// the base alignment. A non-null outcome is cached until Alignment is set again.
			get { return _Alignment ?? (_Alignment = (ColumnType == ColumnType.CodeButton || ColumnType == ColumnType.TreeStanceButton ? HorizontalAlignment.Center : base.Alignment)); }
			set { _Alignment = value; }
		}

		public AutoSize AutoSize { get; set; }

	    public ColumnType ColumnType
	    {
            get { return _columnType; }
            set
            {
                _columnType = value;

                // Reading Alignment here runs the getter first, so Center is applied only when
                // neither the type rule nor the base alignment produced a value.
                if (_columnType != ColumnType.Text)
                {
                    if (!Alignment.HasValue)
                    {
                        Alignment = HorizontalAlignment.Center;
                    }
                }
            }
	    }

		public ColumnVisibility ColumnVisibility { get; set; }

		public int DividerWidth
		{
			// A stored 0 means unset and reads as 6.
			get { return _dividerWidth == 0 ? 6 : _dividerWidth; }
			set { _dividerWidth = value; }
		}

		public bool FirstSectionFirstFocus { get; set; }

		public bool HasRightHandBorder { get; set; }

		public HorizontalAlignment? HeaderAlignment { get; set; }
		public Font HeaderFont { get; set; }

		public int Index { get; set; }

		public bool IsFrozen
		{
			get { return ColumnVisibility == ColumnVisibility.Frozen; }
		}

		public bool IsHidden
		{
			get { return ColumnVisibility == ColumnVisibility.Hidden; }
		}

		public bool IsNormal
		{
			get { return ColumnVisibility == ColumnVisibility.Normal; }
		}

		/// <summary>
		/// Only Normal columns scroll; Frozen and Hidden ones do not.
		/// </summary>
		public bool IsScrolling
		{
			get { return IsNormal; }
		}

        public bool IsToggle { get; set; }

		public bool IsVisible
		{
			// Frozen columns count as visible; only Hidden ones do not.
			get { return !IsHidden; }
		}

		public int? Width { get; set; }

		private void Init()
		{
			AutoSize = AutoSize.AllCells;
			Width = 50;
			ColumnVisibility = ColumnVisibility.Normal;
		}

        public static implicit operator ButtonMetadata(ColumnMetadata columnMetadata)
        {
			// Builds the button from the column's control metadata, then copies the toggle state
			// across.
			var buttonMetadata = new ButtonMetadata(columnMetadata) { IsToggle = columnMetadata.IsToggle };
            return buttonMetadata;
        }
	}
}

/*
 * Provides UI helpers for the media planner. TrailerDisplayItem adapts a DisplayItem so that its
 * fore colour and bold, italic and underline flags edit a PlanningGridTrailerStyle property of
 * another object. That property is read once in BindToProperty and written back as a new style in
 * UpdateEditingObject. MediaPlannerUtils is a static set of helpers that walk control trees,
 * enumerate days, turn enum values into resource strings, append a settings-dependent SQL filter,
 * pick default payment colours, format durations and load embedded images.
 */
using System;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using MediaPlanner.Properties;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using MediaPlanner.ObjectModel;
using storm.controls.planningGrid;

namespace MediaPlanner
{

	class TrailerDisplayItem : DisplayItem
	{
		/// <summary>
		/// Starts as a transparent colour with null flags; ResetSettings copies these into the
		/// item, and DefaultTrailerStyle lets the owner replace them.
		/// </summary>
		PlanningGridTrailerStyle defaultTrailerStyle = new PlanningGridTrailerStyle(Color.Transparent, null, null, null);
		
		private object editingObject;
		private PropertyInfo editingProperty;
		
		/// <summary>
		/// name must be a public property of editingObject whose value is a
		/// PlanningGridTrailerStyle. A null style leaves the item's current settings untouched,
		/// while the object and property are still remembered for later writes.
		/// </summary>
		public void BindToProperty(object editingObject, string name)
		{
			this.editingObject = editingObject;
			Type t = editingObject.GetType();
			editingProperty = t.GetProperty(name);
			
			PlanningGridTrailerStyle style = (PlanningGridTrailerStyle)editingProperty.GetValue(editingObject, null);
			if (style != null)
			{
				this.ForeColor = style.Color;
				this.Bold = style.Bold;
				this.Italic = style.Italic;
				this.Underline = style.Underline;
			}
		}
		
		/// <summary>
		/// Does nothing until BindToProperty has run. After that it builds a new style from the
		/// current item settings and assigns it through the property setter instead of changing the
		/// previous style object.
		/// </summary>
		protected override void UpdateEditingObject()
		{
			if (editingProperty != null && editingObject != null)
			{
				PlanningGridTrailerStyle style = new PlanningGridTrailerStyle(this.ForeColor, this.Bold, this.Italic, this.Underline);
				editingProperty.SetValue(editingObject, style, null);
			}
		}
		
		public override void ResetSettings()
		{
			this.ForeColor = defaultTrailerStyle.Color;
			this.Bold = defaultTrailerStyle.Bold;
			this.Italic = defaultTrailerStyle.Italic;
			this.Underline = defaultTrailerStyle.Underline;
		}

		/// <summary>
		/// The item edits a text colour and font flags but no background colour.
		/// </summary>
		public override bool HasForeColor { get { return true; } }
		public override bool HasBackColor { get { return false; } }
		public override bool HasFont { get { return true; } }
		
		public PlanningGridTrailerStyle DefaultTrailerStyle
		{
			get { return defaultTrailerStyle; }
			set { defaultTrailerStyle = value; }
		}

		public override Color DefaultForeColorBase { get { return defaultTrailerStyle.Color; } }
		public override Color DefaultBackColorBase { get { return Color.Transparent; } }
		
		public override Color DefaultForeColorRepr
		{
			// A transparent default is represented by the system window text colour.
			get { return DefaultForeColorBase != Color.Transparent ? DefaultForeColorBase : SystemColors.WindowText; }
		}

	}
	
	internal static class MediaPlannerUtils
	{
		/// <summary>
		/// Рекурсивно обходит дерево контролов и возвращает все контролы, которые содержатся внутри указанного
		/// </summary>
		public static IEnumerable<Control> GetControls(Control ctl)
		{
			// Post-order walk: each child's descendants are yielded before the child itself, and
			// ctl itself is never yielded. For example, a form holding a panel with a button
			// yields the button, then the panel.
			foreach (Control c in ctl.Controls)
			{
				foreach (Control c2 in GetControls(c))
				{
					yield return c2;
				}
				yield return c;
			}
		}

		/// <summary>
		/// Перечисляет все дни между указанными датами включительно
		/// </summary>
		public static IEnumerable<DateTime> EachDay(DateTime begin, DateTime end)
		{
			// Times of day are dropped so whole days are counted. A begin two days after end
			// yields three dates in descending order, and equal dates yield that date once,
			// because inc is -1 and from >= to holds for one step.
			DateTime from = begin.Date;
			DateTime to = end.Date;
			int inc = (from < to) ? 1 : -1;

			for (; (inc > 0 && from <= to) || (inc < 0 && from >= to); from = from.AddDays(inc))
				yield return from;
		}

		/// <summary>
		/// Возвращает описание типа блока широки
		/// </summary>
		public static string GridBlockTypeToString(GridBlockType type)
		{
			switch (type)
			{
				case GridBlockType.Advertisement:
					return Resources.Str_GridBlockType_Advertisement;
				case GridBlockType.Music:
					return Resources.Str_GridBlockType_Music;
				case GridBlockType.News:
					return Resources.Str_GridBlockType_News;
				case GridBlockType.Show:
					return Resources.Str_GridBlockType_Show;
				case GridBlockType.Undefined:
					return Resources.Str_GridBlockType_Undefined;
				default:
					// Unlisted values give an empty string rather than an error.
					return string.Empty;
			}
		}

		/// <summary>
		/// Возвращает описание статуса медиаплана
		/// </summary>
		public static string MediaPlanStatusToString(MediaPlanStatus status)
		{
			switch (status)
			{
				case MediaPlanStatus.None:
					return Resources.Str_MediaPlanNoneStatus;
				case MediaPlanStatus.WorkingVariant:
					// This status is looked up by resource key through the ResourceManager with
					// Resources.Culture, unlike the other cases, which read Resources properties.
					return Resources.ResourceManager.GetString("Str_MediaPlanWorkingVariantStatus", Resources.Culture);
				case MediaPlanStatus.Agreed:
					return Resources.Str_MediaPlanAgreedStatus;
				case MediaPlanStatus.Approved:
					return Resources.Str_MediaPlanApprovedStatus;
				case MediaPlanStatus.Reserved:
					return Resources.Str_MediaPlanReservedStatus;
				case MediaPlanStatus.ToAir:
					return Resources.Str_MediaPlanToAirStatus;
				case MediaPlanStatus.Closed:
					return Resources.Str_MediaPlanClosedStatus;
				case MediaPlanStatus.Blocked:
					return Resources.Str_MediaPlanBlockedStatus;
				default:
					// Unlike the other converters here, an unlisted status throws
					// ArgumentException.
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// Возвращает описание способа оплаты
		/// </summary>
		public static string PaymentWayToString(PaymentWay paymentWay)
		{
			switch (paymentWay)
			{
				case PaymentWay.Barter:
					return Resources.Str_PaymentWay_Barter;
				case PaymentWay.Promo:
					return Resources.Str_PaymentWay_Promo;
				case PaymentWay.Agency:
					return Resources.Str_PaymentWay_Agency;
				case PaymentWay.DirectSale:
					return Resources.Str_PaymentWay_DirectSale;
				case PaymentWay.RegionalSale:
					return Resources.Str_PaymentWay_RegionalSale;
				default:
					// An unlisted payment way falls back to the direct sale text.
					return Resources.Str_PaymentWay_DirectSale;
			}
		}

		/// <summary>
		/// Extension method that changes base_query only when Settings.HideIgnoredMediaPlans is
		/// set; start_where chooses between opening a WHERE clause and extending one with AND. For
		/// example, "SELECT * FROM mp_mediaplans" with start_where true becomes "SELECT * FROM
		/// mp_mediaplans WHERE mp_mediaplans.ignoreByMediaPlaner = 0 ", and the trailing space lets
		/// callers append further clauses. filter is inserted as raw SQL text.
		/// </summary>
		public static string AppendIgnoreByMediaPlanerFilter(this IMediaPlannerComponent component, string base_query, bool start_where, string filter= "mp_mediaplans.ignoreByMediaPlaner = 0")
		{
			return component.Settings.HideIgnoredMediaPlans
				? base_query + (start_where ? " WHERE " : " AND ") + filter + " "
				: base_query;
		}

		/// <summary>
		/// Возвращает цвет способа оплаты по умолчанию
		/// </summary>
		public static Color GetPaymentTypeDefaultColor(PaymentWay paymentWay)
		{
			switch (paymentWay)
			{
				case PaymentWay.Barter:
					return Color.FromArgb(54, 167, 195);
				case PaymentWay.Promo:
					return Color.FromArgb(229, 188, 46);
				case PaymentWay.Agency:
					return Color.FromArgb(63, 48, 156);
				case PaymentWay.DirectSale:
					return Color.FromArgb(68, 156, 48);
				case PaymentWay.RegionalSale:
					return Color.FromArgb(226, 142, 32);
				default:
					// Any other payment way gets white.
					return Color.FromArgb(255, 255, 255);
			}
		}

		/// <summary>
		/// Возвращает описания конфликтов в тайм-браузере
		/// </summary>
		public static string ConflictToString(Conflicts conflict)
		{
			switch(conflict)
			{
				// None and any unlisted conflict both map to an empty string.
				case Conflicts.None:
					return string.Empty;
				case Conflicts.MaxBlockLengthOverflow:
					return Resources.Str_BlockLengthOverflow;
				case Conflicts.WholenessViolated:
					return Resources.Str_WholenessViolation;
				case Conflicts.AttributeConflictFull:
					return Resources.Str_AttributeConflictFull;
				case Conflicts.SpotIsAbsent:
					return Resources.Str_SpotIsAbsent;
				case Conflicts.BlockTrailersCountOverflow:
					return Resources.Str_BlockTrailerCountOverflow;
				case Conflicts.PhonogramMarkedDeleted:
					return Resources.Str_PhonogramMarkedDeleted;
				case Conflicts.MoreThenOneFirstTrailer:
					return Resources.Str_MoreThenOneFirstTrailer;
				case Conflicts.MoreThenOneSecondTrailer:
					return Resources.Str_MoreThenOneSecondTrailer;
				case Conflicts.MoreThenOneThirdTrailer:
					return Resources.Str_MoreThenOneThirdTrailer;
				case Conflicts.MoreThenOneLastTrailer:
					return Resources.Str_MoreThenOneLastTrailer;
				case Conflicts.SpotDoNotContainSectoring:
					return Resources.Str_SpotDoNotContainSectoring;
				case Conflicts.MoreThenOneSpotInBlockForClient:
					return Resources.Str_MoreThenOneSpotInBlockForClient;
				case Conflicts.VoiceRepeatBlocksCheck:
					return Resources.Str_VoiceRepeatBlockCheck;
				case Conflicts.MinNonRepeatableInterval:
					return Resources.Str_MinNonRepeatableIntervalCheck;
				case Conflicts.SpotRuntimeIsEmpty:
					return Resources.Str_SpotRuntimeIsEmpty;
				case Conflicts.BadFrequency:
					return Resources.Str_BadFrequency;
				case Conflicts.BlockNotFound:
					return Resources.Str_BlockNotFound;
				case Conflicts.BroadcastConflict:
					return Resources.Str_BroadcastsConflict;
				case Conflicts.NoBroadcastBlock:
					return Resources.Str_BlocWithoutBroadcastConflict;
				case Conflicts.NoBroadcastPhonogram:
					return Resources.Str_PhWithoutBroadcastConflict;
				case Conflicts.SpotsWithSamePostions:
					return Resources.Str_SpotsWithSamePositions;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Возвращает описание типа медиаплана
		/// </summary>
		public static string MediaplanTypeToString(MediaPlanType planType)
		{
			switch (planType)
			{
				case MediaPlanType.Local:
					return Resources.Str_LocalMediaplan;
				case MediaPlanType.MultiLocal:
					return Resources.Str_MultiLocalMediaplan;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Возвращает описание метода автоматического размещения роликов
		/// </summary>
		public static string PlacementMethodToString(TrailerPlacementMethod method)
		{
			switch (method)
			{
				case TrailerPlacementMethod.ClockBound:
					return Resources.Str_ClockBound;
				case TrailerPlacementMethod.FirstInBlock:
					return Resources.Str_FirstInBlock;
				case TrailerPlacementMethod.LastInBlock:
					return Resources.Str_LastInBlock;
				case TrailerPlacementMethod.SecondInBlock:
					return Resources.Str_SecondInBlock;
				case TrailerPlacementMethod.ThirdInBlock:
					return Resources.Str_ThirdInBlock;
				case TrailerPlacementMethod.Unbound:
					return Resources.Str_Unbound;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Форматирует время таким образом, чтобы в значении минут учитывались часы, а секунды всегда присутствовали в строке
		/// </summary>
		public static string ToString(TimeSpan ts)
		{
			StringBuilder sb = new StringBuilder();
			// A negative span is written as a minus sign followed by its absolute value.
			if (ts.Ticks < 0L)
			{
				sb.Append("-");
				ts = ts.Negate();
			}

			// Minutes include the hours and are truncated to whole minutes, and seconds are always
			// shown. For example, 1 h 5 min 7 s gives "65:07" with a colon separator. D2 pads to
			// at least two digits, so 100 minutes prints three.
			sb.AppendFormat("{0:D2}{2}{1:D2}",
							(int)ts.TotalMinutes,
							ts.Seconds,
							CultureInfo.CurrentUICulture.DateTimeFormat.TimeSeparator);
			return sb.ToString();
		}

		public static Image ImageFromResource(string resourceName)
		{
			// GetCallingAssembly means resourceName is resolved in the assembly that calls this
			// method, so it must be the full manifest name there; a missing resource returns null
			// instead of throwing.
			Assembly asm = Assembly.GetCallingAssembly();
			Stream stream = asm.GetManifestResourceStream(resourceName);
			if (stream == null) return null;
			return Image.FromStream(stream);
		}
	}
}

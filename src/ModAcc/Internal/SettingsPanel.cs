/*
 * Defines which modulation accuracy settings appear in the settings panel and how they are laid
 * out. Tier one is a fixed grid of tag strings handed straight to the builder together with the
 * attribute dictionary. Tier two is a single list item whose view models are built group by group,
 * only when its delegate runs, from a dictionary that maps each heading to its tags. All layout
 * data sits in static arrays that become tag strings during type initialization. Changing a group
 * therefore means editing its array, and adding a group means a new heading plus a new dictionary
 * entry.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.ModAcc.Internal
{
	internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
	{
		public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
			// The grid is passed as-is, so the rows and cells of _tier1Tags determine the tier-one
			// layout.
			return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags, attributeDictionary);
        }

		public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
			// The delegate captures the builder and the attribute dictionary. The group view
			// models are created each time it is invoked, not when this method returns.
			ViewModelAttributeListCreatorDelegate viewModelAttributeListCreatorDelegate = delegate
			{
				List<IViewModelAttribute> viewModelAttributes = new List<IViewModelAttribute>();
				viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));
				return viewModelAttributes;
			};
			// Returns exactly one tier-two item, titled from the ModAcc resource string and the
			// measurement name, that carries the lazy delegate.
			return new IInstrumentPanelsTierTwoListItem[1] { InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.ModAcc, Measurement.MeasurementName, viewModelAttributeListCreatorDelegate) };
		}

		/// <summary>
		/// Unlike the constant headings below, this heading comes from resources and is read at
		/// type initialization. It must stay above _tier2TagsByGroup, because static field
		/// initializers run in text order and a later declaration would still be null when the
		/// dictionary is built.
		/// </summary>
		private static readonly string _autoLevelForEvmGroup = Strings.AutoLevelForEvm;

		/// <summary>
		/// These constants are the group headings used as the dictionary keys in
		/// _tier2TagsByGroup.
		/// </summary>
		private const string FFTWindowGroup = "FFT Window";

		private const string AveragingGroup = "Averaging";

		private const string CompositeResultsGroup = "Composite Results";

		private const string IQImpairmentsGroup = "I/Q Impairments";

		private const string NoiseCompensationGroup = "Noise Compensation";
		
		private const string ShortFrameGroup = "Short Frame";

		private const string TransientGroup = "Transient";

		private const string AdvancedGroup = "Advanced";

		/// <summary>
		/// Three rows of two cells each. The first row pairs the auto-level button with an empty
		/// string instead of a second tag. Synchronization mode, EVM unit, offset, length and the
		/// auto-level button also appear in tier-two groups, so tier one repeats a subset of the
		/// tier-two settings.
		/// </summary>
		private static readonly string[][] _tier1Tags = new string[3][]
		{
			new string[2]
			{
				AttributeTag.ModAcc_AutoLevel_ActionButton.ToString(),
				string.Empty
			},
			new string[2]
			{
				AttributeTag.ModAcc_SynchronizationMode.ToString(),
				AttributeTag.ModAcc_EVMUnit.ToString()
			},
			new string[2]
			{
				AttributeTag.ModAcc_MeasurementOffset.ToString(),
				AttributeTag.ModAcc_MeasurementLength.ToString()
			}
		};

		/// <summary>
		/// Stored under the empty-string key: the one tier-two group without a heading.
		/// </summary>
		private static readonly AttributeTag[] _tier2WithEmptyHeaderTags = new AttributeTag[6]
		{
			AttributeTag.ModAcc_SynchronizationMode,
			AttributeTag.ModAcc_MeasurementLengthUnit,
			AttributeTag.ModAcc_MeasurementOffset,
			AttributeTag.ModAcc_MeasurementLength,
			AttributeTag.ModAcc_FrequencyErrorEstimation,
			AttributeTag.ModAcc_EVMUnit
		};

		private static readonly AttributeTag[] _tier2FFTWindowAttributeTags = new AttributeTag[3]
		{
			AttributeTag.ModAcc_FFTWindowType,
			AttributeTag.ModAcc_FFTWindowOffset,
			AttributeTag.ModAcc_FFTWindowLength
		};

		private static readonly AttributeTag[] _tier2AveragingAttributeTags = new AttributeTag[2]
		{
			AttributeTag.ModAcc_Averaging_Enabled,
			AttributeTag.ModAcc_Averaging_Count
		};

		private static readonly AttributeTag[] _tier2CompositeResultsAttributeTags = new AttributeTag[2]
		{
			AttributeTag.ModAcc_CompositeResultsIncludeDMRS,
			AttributeTag.ModAcc_CompositeResultsIncludePTRS
		};

		/// <summary>
		/// The estimation switches come first, followed by the per-impairment correction switches.
		/// </summary>
		private static readonly AttributeTag[] _tier2IQImpairmentsAttributeTags = new AttributeTag[7]
		{
			AttributeTag.ModAcc_IQImpairmentsModel,
			AttributeTag.ModAcc_IQImpairmentsOriginOffsetEstimationEnabled,
			AttributeTag.ModAcc_IQImpairmentsMismatchEstimationEnabled,
			AttributeTag.ModAcc_IQGainImbalanceCorrectionEnabled,
			AttributeTag.ModAcc_IQQuadratureErrorCorrectionEnabled,
			AttributeTag.ModAcc_IQTimingSkewCorrectionEnabled,
			AttributeTag.ModAcc_IQImpairmentsPerSubcarrierEnabled
		};

		/// <summary>
		/// Mixes settings with the single point calibrate action button, so that button is shown
		/// inside this group.
		/// </summary>
		private static readonly AttributeTag[] _tier2NoiseCompensationAttributeTags = new AttributeTag[4]
	  {
		  AttributeTag.ModAcc_NoiseCompensationEnabled,
		  AttributeTag.ModAcc_NoiseCompensationInputPowerCheckEnabled,
		  AttributeTag.ModAcc_NoiseCompensationReferenceLevelCoercionLimit,
		  AttributeTag.ModAcc_SinglePointCalibrate_ActionButton
	  };
		/// <summary>
		/// Holds the same auto-level button as tier one, placed next to the overflow setting.
		/// </summary>
		private static readonly AttributeTag[] _tier2AutoLevelForEvmTags = new AttributeTag[2]
		{
			AttributeTag.ModAcc_AllowOverflow,
			AttributeTag.ModAcc_AutoLevel_ActionButton
		};
		
		private static readonly AttributeTag[] _tier2ShortFrameAttributeTags = new AttributeTag[3]
	  {
		  AttributeTag.ModAcc_ShortFrameEnabled,
		  AttributeTag.ModAcc_ShortFrameLength,
		  AttributeTag.ModAcc_ShortFrameLengthUnit
	  };
		private static readonly AttributeTag[] _tier2TransientAttributeTags = new AttributeTag[3]
	  {
		  AttributeTag.ModAcc_TransientPeriodEvmMode,
		  AttributeTag.ModAcc_TransientPeriod,
		  AttributeTag.ModAcc_TransientPowerChangeThreshold
	  };
		/// <summary>
		/// The largest group, with twelve tags. Like every other array here, it must stay declared
		/// above _tier2TagsByGroup.
		/// </summary>
		private static readonly AttributeTag[] _tier2AdvancedTags = new AttributeTag[12]
	  {
		AttributeTag.ModAcc_MulticarrierFilterEnabled,
		AttributeTag.ModAcc_SymbolClockErrorEstimationEnabled,
		AttributeTag.ModAcc_MagnitudeAndPhaseErrorEnabled,
		AttributeTag.ModAcc_SpectrumInverted,
		AttributeTag.ModAcc_ChannelEstimationType,
		AttributeTag.ModAcc_PhaseTrackingMode,
		AttributeTag.ModAcc_TimingTrackingMode,
		AttributeTag.ModAcc_PreFFTErrorEstimationInterval,
		AttributeTag.ModAcc_DCSubcarrierRemovalEnabled,
		AttributeTag.ModAcc_CommonClockSourceEnabled,
		AttributeTag.ModAcc_SpectralFlatnessCondition,
		AttributeTag.ModAcc_AllTracesEnabled
	  };
		/// <summary>
		/// Keys are group headings and values are the tag strings, in array order within each
		/// group. The collection initializer calls Add, so a repeated key throws during type
		/// initialization and makes the whole type unusable. This includes the resource heading, if
		/// its text ever equals another key.
		/// </summary>
		private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup = new Dictionary<string, IList<string>>
		{
			{
				string.Empty,
				_tier2WithEmptyHeaderTags.Select((AttributeTag x) => x.ToString()).ToList()
			},
			{
				FFTWindowGroup,
				_tier2FFTWindowAttributeTags.Select((AttributeTag x) => x.ToString()).ToList()
			},
			{
				AveragingGroup,
				_tier2AveragingAttributeTags.Select((AttributeTag x) => x.ToString()).ToList()
			},
			{
				CompositeResultsGroup,
				_tier2CompositeResultsAttributeTags.Select((AttributeTag x) => x.ToString()).ToList()
			},
			{
				IQImpairmentsGroup,
				_tier2IQImpairmentsAttributeTags.Select((AttributeTag x) => x.ToString()).ToList()
			},
			{
				NoiseCompensationGroup,
				_tier2NoiseCompensationAttributeTags.Select((AttributeTag x) => x.ToString()).ToList()
			},
			{
				_autoLevelForEvmGroup,
				_tier2AutoLevelForEvmTags.Select((AttributeTag x) => x.ToString()).ToList()
			},
			{
				ShortFrameGroup,
				_tier2ShortFrameAttributeTags.Select((AttributeTag x) => x.ToString()).ToList()
			},
			{
				TransientGroup,
				_tier2TransientAttributeTags.Select((AttributeTag x) => x.ToString()).ToList()
			},
			{
				AdvancedGroup,
				_tier2AdvancedTags.Select((AttributeTag x) => x.ToString()).ToList()
			}
		};
	}
}

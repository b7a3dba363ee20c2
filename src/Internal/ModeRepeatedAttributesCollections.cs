/*
 * Builds the tree of repeated attributes for the NR mode, whose root is a subblock collection
 * sized by a Number of Subblocks attribute. That collection calls CreateSubblockInstance once per
 * index. Each instance pairs that subblock's own attributes from CreateSubblockAttributes with its
 * nested collections. The other instance methods follow the same pattern for deeper levels,
 * passing the parent collection's index attribute and their own index down. The PDSCH cluster,
 * PUSCH cluster, coreset cluster and PDCCH instances get an empty nested list, so the tree ends
 * there. Subblock attributes locate themselves through address maps keyed by "NRSignal" (always 0)
 * and "NRsubblock" (the instance index).
 */
using NationalInstruments.InstrumentFramework.RFmx.Common;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    internal static partial class ModeRepeatedAttributesCollections
    {
        /// <summary>
        /// Folder names group the attributes built here under a heading. The same string is shared
        /// by every attribute of one level, so renaming a constant moves all of that level's
        /// attributes to the new folder.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Component Carrier";
        private const string BwpFolder = "Bandwidth Part";
        /// <summary>
        /// Besides naming a folder, this constant is also the display text for the User entry of
        /// the CC Spacing Type enum in CreateSubblockAttributes, so changing it changes that label
        /// too.
        /// </summary>
        private const string UserFolder = "User";
        private const string PuschslotconfigFolder = "PUSCH";
        private const string PuschclusterFolder = "PUSCH Cluster";
        private const string PdschslotconfigModeFolder = "PDSCH";
        private const string PdschclusterModeFolder = "PDSCH Cluster";
        private const string CoresetFolder = "Coreset";
        private const string CoresetClusterFolder = "Coreset Cluster";
        private const string PdcchFolder = "PDCCH";
        /// <summary>
        /// Returns a list that holds exactly one collection, the subblock level. Every deeper level
        /// is reached through the instance delegates rather than being listed here.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections()
        {
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // Count attribute for the collection: an integer that may be coerced, defaults to 1
            // and is range-checked against 1..int.MaxValue. It is addressed only at signal 0
            // because the count sits above any single subblock.
            IRFmxAttribute modeNumberOfSubblocksAttribute =
                AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.Visible,
                                                                 updateBehavior: UpdateBehavior.CanResultInInvalidSessionStateAndAttributeIsCoerced,
                                                                 id: ModeAttributes.NumberOfSubblocksId,
                                                                 rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                 {
                                                                     { "NRSignal", 0 },
                                                                 },
                                                                 doUseAttributeSpecificRangeCheck: true,
                                                                 displayName: "Number of Subblocks",
                                                                 tag: AttributeTag.NumberofSubblocks.ToString(),
                                                                 folderName: SubblockFolder,
                                                                 stateChecker: new DefaultStateChecker(),
                                                                 defaultValue: 1,
                                                                 unitsChecker: new DefaultMetricUnitsChecker(),
                                                                 rangeChecker: new Range(1, int.MaxValue));

            // The factory receives three things: the count attribute, an index attribute and the
            // delegate that builds one subblock group per index. The index attribute is an enum
            // with id 0 and a name map that holds only 0 → "0". It is read-only in monitor mode
            // and is cached, and it is not read from the session.
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                                                  modeNumberOfSubblocksAttribute,
                                                  AttributeFactory.CreateEnumAttribute(AttributeAccessBehavior.MonitorModeReadOnly,
                                                                                          updateBehavior: UpdateBehavior.ImmediateRequest,
                                                                                          id: 0,
                                                                                          rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                                          {
                                                                                               { "NRSignal", 0 },
                                                                                          },
                                                                                          doUseAttributeSpecificRangeCheck: false,
                                                                                          displayName: "Subblock Index",
                                                                                          tag: AttributeTag.SubblockIndex.ToString(),
                                                                                          folderName: SubblockFolder,
                                                                                          stateChecker: new DefaultStateChecker(),
                                                                                          nameMap: new Dictionary<long, string>
                                                                                          {
                                                                                               { 0, "0" }
                                                                                          }, defaultValue: 0,
                                                                                          doCache: true,
                                                                                          doGetValueFromSession: false),
                                                  new RepeatedAttributesCollectionFactory.CreateInstanceDelegate(CreateSubblockInstance)));
            // Callers get a fresh list on every call; no collection is shared between calls.
            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Instance delegate for the subblock level. Its signature matches
        /// RepeatedAttributesCollectionFactory.CreateInstanceDelegate, so it can be handed to the
        /// collection built above. The parent argument is not read here; only the index shapes the
        /// group.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Starts empty, so every subblock above 0 hands the group factory an empty ignore
            // list.
            List<string> ignoreAttributes = new List<string>();
            // Subblock 0 passes its Subblock Frequency tag to the group factory as ignored; for index
            // 1 and above the group keeps the attribute, which sets the subblock's frequency.
            if (index == 0)
            {
                ignoreAttributes.Add(AttributeTag.SubblockFrequency.ToString());
            }
            // The index flows into the attributes' address maps. For subblock 1, for example,
            // every attribute is addressed at NRSignal 0 and NRsubblock 1.
            List<IDriverAttribute> subblockAttributes = ModeRepeatedAttributesCollections.CreateSubblockAttributes(index);
            // The nested collections for this subblock are built for the same index, so child
            // levels inherit the subblock position.
            List<IRepeatedAttributesCollection> repeatedAttributesCollectionList = ModeRepeatedAttributesCollections.CreateSubblockRepeatedAttributesCollections(index);
            // The ignore list is passed as a third argument only at this level; the other instance
            // methods use the two-argument overload.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(subblockAttributes, repeatedAttributesCollectionList, ignoreAttributes);
        }

        /// <summary>
        /// Builds one component-carrier group. The parent's IndexAttribute is passed to the
        /// attribute builder, so a carrier's attributes can refer to the subblock index they sit
        /// under.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> component_carrier_attributes = ModeRepeatedAttributesCollections.CreateCarrierAttributes(parent.IndexAttribute, index);
            // Unlike the subblock level, the parent collection itself is passed on here, so the
            // carrier's nested collections are built with this carrier as their context.
            List<IRepeatedAttributesCollection> repeatedAttributesCollectionList = ModeRepeatedAttributesCollections.CreateCarrierRepeatedAttributesCollections(parent, index);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(component_carrier_attributes, repeatedAttributesCollectionList);
        }

        /// <summary>
        /// Same shape as CreateCarrierInstance, one level down: the parent index attribute plus
        /// this bandwidth part's index define its attributes and nested collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateBwpInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> bwp_attributes = ModeRepeatedAttributesCollections.CreateBwpAttributes(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> repeatedAttributesCollectionList = ModeRepeatedAttributesCollections.CreateBwpRepeatedAttributesCollections(parent, index);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(bwp_attributes, repeatedAttributesCollectionList);
        }

        /// <summary>
        /// Builds one user group from the parent index attribute and this user's index; its nested
        /// collections are built with the parent and the index as well.
        /// </summary>
        public static IRepeatedAttributeGroup CreateUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> user_attributes = ModeRepeatedAttributesCollections.CreateUserAttributes(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> repeatedAttributesCollectionList = ModeRepeatedAttributesCollections.CreateUserRepeatedAttributesCollections(parent, index);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(user_attributes, repeatedAttributesCollectionList);
        }

        /// <summary>
        /// Builds one PUSCH slot-configuration group. It keeps nested collections, which makes it
        /// an inner level of the tree.
        /// </summary>
        public static IRepeatedAttributeGroup CreatePuschslotconfigInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> puschslotconfig_attributes = ModeRepeatedAttributesCollections.CreatePuschslotconfigAttributes(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> repeatedAttributesCollectionList = ModeRepeatedAttributesCollections.CreatePuschslotconfigRepeatedAttributesCollections(parent, index);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(puschslotconfig_attributes, repeatedAttributesCollectionList);
        }

        /// <summary>
        /// Builds one PDSCH slot-configuration group with attributes and nested collections, in the
        /// same way as the PUSCH version.
        /// </summary>
        public static IRepeatedAttributeGroup CreatePdschslotconfigInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> pdschslotconfig_attributes = ModeRepeatedAttributesCollections.CreatePdschslotconfigAttributes(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> repeatedAttributesCollectionList = ModeRepeatedAttributesCollections.CreatePdschslotconfigRepeatedAttributesCollections(parent, index);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(pdschslotconfig_attributes, repeatedAttributesCollectionList);
        }

        /// <summary>
        /// Leaf level: a PDSCH cluster group holds attributes only.
        /// </summary>
        public static IRepeatedAttributeGroup CreatePdschclusterInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> pdschcluster_attributes = ModeRepeatedAttributesCollections.CreatePdschclusterAttributes(parent.IndexAttribute, index);
            // An explicitly empty list, created with capacity 0, gives the group no child
            // collections. Adding entries here would let a cluster level have children.
            List<IRepeatedAttributesCollection> repeatedAttributesCollectionList = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(pdschcluster_attributes, repeatedAttributesCollectionList);
        }

        /// <summary>
        /// Leaf level for PUSCH clusters, built like the PDSCH cluster instance with an empty child
        /// list.
        /// </summary>
        public static IRepeatedAttributeGroup CreatePuschclusterInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> puschcluster_attributes = ModeRepeatedAttributesCollections.CreatePuschclusterAttributes(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> repeatedAttributesCollectionList = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(puschcluster_attributes, repeatedAttributesCollectionList);
        }

        /// <summary>
        /// Builds one coreset group. A coreset keeps nested collections, whereas coreset clusters
        /// and PDCCH configurations below are leaves.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCoresetInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> coreset_attributes = ModeRepeatedAttributesCollections.CreateCoresetAttributes(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> repeatedAttributesCollectionList = ModeRepeatedAttributesCollections.CreateCoresetRepeatedAttributesCollections(parent, index);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(coreset_attributes, repeatedAttributesCollectionList);
        }

        /// <summary>
        /// Leaf level for coreset clusters: only attributes, no child collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCoresetClusterInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> coresetcluster_attributes = ModeRepeatedAttributesCollections.CreateCoresetClusterAttributes(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> repeatedAttributesCollectionList = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(coresetcluster_attributes, repeatedAttributesCollectionList);
        }

        /// <summary>
        /// Leaf level for PDCCH configurations, built from the parent index attribute and this
        /// index with an empty child list.
        /// </summary>
        public static IRepeatedAttributeGroup CreatePdcchConfigInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> pdcchConfig_attributes = ModeRepeatedAttributesCollections.CreatePdcchConfigAttributes(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> repeatedAttributesCollectionList = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(pdcchConfig_attributes, repeatedAttributesCollectionList);
        }


        /// <summary>
        /// Returns the flat attribute list for one subblock, in the order the attributes are added.
        /// Every attribute except Subblock Frequency gets its own range-check dictionary with the
        /// same two keys. None of them reuses addressMap, so editing addressMap does not change
        /// where range checks look.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockAttributes(int index)
        {
            // Shared address for this subblock. It feeds the Subblock Frequency selector builder
            // and both CarrierSpacingTypeBasedVisiblityStateChecker instances below.
            Dictionary<string, int> addressMap = new Dictionary<string, int>
            {
                { "NRSignal", 0 },
                { "NRsubblock", index },
            };
            // Subblock Frequency comes first, built from the addressMap selector and the subblock
            // folder. Its last argument is 0 for subblock 0 and 150000000 for any higher index.
            // For example, subblocks 1 and 2 both get 150000000, and subblock 0 gets 0.
            List<IDriverAttribute> list = new List<IDriverAttribute>()
            {
                new SubblockFrequencyAttribute(new DefaultSelectorStringBuilder(addressMap),
                                               SubblockFolder,
                                               ((index > 0) ? 150000000 : 0))
            };
            // Center Frequency defaults to 3.5e9 Hz and has no range limit, from negative to
            // positive infinity. Its state checker keys on the LegacyFrequencyAuthored tag with
            // the flag true, so whether the attribute applies depends on that other attribute.
            list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Visible,
                                                                        updateBehavior: UpdateBehavior.CanResultInInvalidSessionStateAndAttributeIsCoerced,
                                                                        id: ModeAttributes.CenterFrequencyId,
                                                                        rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                       {
                                                                           { "NRSignal", 0 },
                                                                           { "NRsubblock", index },
                                                                       },
                                                                        doUseAttributeSpecificRangeCheck: true,
                                                                        displayName: "Center Frequency",
                                                                        tag: AttributeTag.Repeated_CenterFrequency.ToString(),
                                                                        folderName: SubblockFolder,
                                                                        stateChecker: new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), true),
                                                                        defaultValue: 3.5e9,
                                                                        unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                                                                        rangeChecker: new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                                                                        formatter: new FrequencyFormatter()));
            // Frequency Definition is an enum where 0 maps to "Relative" and 1 to "Absolute". It
            // defaults to 1, which shows as "Absolute". It uses the same legacy-frequency state
            // checker as Center Frequency, so the two change state together.
            list.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Visible,
                                                                      updateBehavior: UpdateBehavior.CanResultInInvalidSessionStateAndAttributeIsCoerced,
                                                                      id: ModeAttributes.FrequencyDefinitionId,
                                                                      rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                     {
                                                                           { "NRSignal", 0 },
                                                                           { "NRsubblock", index },
                                                                     },
                                                                      doUseAttributeSpecificRangeCheck: true,
                                                                      displayName: "Frequency Definition",
                                                                      tag: AttributeTag.SubblockFrequencyDefinition.ToString(),
                                                                      folderName: SubblockFolder,
                                                                      stateChecker: new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), true),
                                                                      nameMap: new Dictionary<long, string>
                                                                      {
                                                                          { 0 , "Relative"},
                                                                          { 1 , "Absolute"}
                                                                      }, defaultValue: 1));
            // Frequency Range uses the numeric values of the FrequencyRange enum as keys and
            // defaults to 0. The attribute id is written as a literal rather than taken from
            // ModeAttributes.
            list.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Visible,
                                                                      updateBehavior: UpdateBehavior.CanResultInInvalidSessionStateAndAttributeIsCoerced,
                                                                      id: 9437237,
                                                                      rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                     {
                                                                           { "NRSignal", 0 },
                                                                           { "NRsubblock", index },
                                                                     },
                                                                      doUseAttributeSpecificRangeCheck: true,
                                                                      displayName: "Frequency Range",
                                                                      tag: AttributeTag.FrequencyRange.ToString(),
                                                                      folderName: SubblockFolder,
                                                                      stateChecker: new DefaultStateChecker(),
                                                                      nameMap: new Dictionary<long, string>
                                                                      {
                                                                          { (long)FrequencyRange.Range1, "Range 1"},
                                                                          { (long)FrequencyRange.Range2_1, "Range 2-1"},
                                                                          { (long)FrequencyRange.Range2_2, "Range 2-2"}
                                                                      },
                                                                     defaultValue: 0));
            // Band is an integer that defaults to 78 and accepts the whole int range. Its bounds
            // are int.MinValue..int.MaxValue, so this checker rejects no value.
            list.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Visible,
                                                                     updateBehavior: UpdateBehavior.CanResultInInvalidSessionStateAndAttributeIsCoerced,
                                                                     id: 9437202,
                                                                     rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                     {
                                                                           { "NRSignal", 0 },
                                                                           { "NRsubblock", index },
                                                                     },
                                                                     doUseAttributeSpecificRangeCheck: true,
                                                                     displayName: "Band",
                                                                     tag: AttributeTag.Band.ToString(),
                                                                     folderName: SubblockFolder,
                                                                     stateChecker: new DefaultStateChecker(),
                                                                     defaultValue: 78,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(),
                                                                     rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue)));
            // CC Spacing Type chooses between Nominal and User. Its User label comes from the
            // UserFolder constant, and its default is 0. The next two attributes read this one to
            // decide whether they are visible.
            list.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Visible,
                                                                      updateBehavior: UpdateBehavior.CanResultInInvalidSessionStateAndAttributeIsCoerced,
                                                                      id: 9437203,
                                                                      rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                     {
                                                                           { "NRSignal", 0 },
                                                                           { "NRsubblock", index },
                                                                     },
                                                                      doUseAttributeSpecificRangeCheck: true,
                                                                      displayName: "CC Spacing Type",
                                                                      tag: AttributeTag.ComponentCarrierSpacingType.ToString(),
                                                                      folderName: SubblockFolder,
                                                                      stateChecker: new DefaultStateChecker(),
                                                                      nameMap: new Dictionary<long, string>
                                                                      {
                                                                          { (long)CarrierSpacingType.Nominal, "Nominal"},
                                                                          { (long)CarrierSpacingType.User, UserFolder}
                                                                      }, defaultValue: 0));
            // CC at Center Frequency defaults to -1, which is also the lowest value the range
            // checker accepts. Its visibility is tied to CC Spacing Type at this subblock's
            // address, compared against CarrierSpacingType.User.
            list.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Visible,
                                                                     updateBehavior: UpdateBehavior.CanResultInInvalidSessionStateAndAttributeIsCoerced,
                                                                     id: 9437204,
                                                                     rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                     {
                                                                           { "NRSignal", 0 },
                                                                           { "NRsubblock", index },
                                                                     },
                                                                     doUseAttributeSpecificRangeCheck: true,
                                                                     displayName: "CC at Center Frequency",
                                                                     tag: AttributeTag.ComponentCarrieratCenterFrequency.ToString(),
                                                                     folderName: SubblockFolder,
                                                                     stateChecker: new CarrierSpacingTypeBasedVisiblityStateChecker(AttributeTag.ComponentCarrierSpacingType.ToString(),
                                                                                                                                      addressMap,
                                                                                                                                     CarrierSpacingType.User),
                                                                     defaultValue: -1,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(),
                                                                     rangeChecker: new DefaultIntegerRangeChecker(-1, int.MaxValue)));
            // ENDC Nominal Spacing Adjustment is an enum with double keys in hertz. For example,
            // -5000 shows as "-5 kHz". The default 0 selects "0 Hz". Its visibility uses the same
            // spacing-type checker and address as CC at Center Frequency.
            list.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Visible,
                                                                       updateBehavior: UpdateBehavior.CanResultInInvalidSessionStateAndAttributeIsCoerced,
                                                                       id: 9437443,
                                                                       rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                     {
                                                                           { "NRSignal", 0 },
                                                                           { "NRsubblock", index },
                                                                     },
                                                                       doUseAttributeSpecificRangeCheck: true,
                                                                       displayName: "ENDC Nominal Spacing Adjustment",
                                                                       tag: AttributeTag.EndcNominalSpacingAdjustment.ToString(),
                                                                       folderName: SubblockFolder,
                                                                       stateChecker: new CarrierSpacingTypeBasedVisiblityStateChecker(AttributeTag.ComponentCarrierSpacingType.ToString(),
                                                                                                                                        addressMap,
                                                                                                                                       CarrierSpacingType.User),
                                                                       nameMap: new Dictionary<double, string>
                                                                     {
                                                                           { -10000, "-10 kHz"},
                                                                           { -5000, "-5 kHz"},
                                                                           { 0, "0 Hz"},
                                                                           { 5000, "5 kHz"},
                                                                           { 10000, "10 kHz"}
                                                                     }, defaultValue: 0));
            // TX LO Frequency is in hertz, defaults to 0 and is unbounded. Like the other
            // frequency values it goes through FrequencyFormatter for display.
            list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Visible,
                                                                        updateBehavior: UpdateBehavior.CanResultInInvalidSessionStateAndAttributeIsCoerced,
                                                                        id: 9437280,
                                                                        rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                     {
                                                                           { "NRSignal", 0 },
                                                                           { "NRsubblock", index },
                                                                     },
                                                                        doUseAttributeSpecificRangeCheck: true,
                                                                        displayName: "TX LO Frequency",
                                                                        tag: AttributeTag.SubblockTransmitLOFrequency.ToString(),
                                                                        folderName: SubblockFolder,
                                                                        stateChecker: new DefaultStateChecker(),
                                                                        defaultValue: 0,
                                                                        unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                                                                        rangeChecker: new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                                                                        formatter: new FrequencyFormatter()));
            // Phase Compensation Frequency has the same settings as TX LO Frequency: hertz units,
            // default 0, no range limit and the frequency formatter.
            list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Visible,
                                                                        updateBehavior: UpdateBehavior.CanResultInInvalidSessionStateAndAttributeIsCoerced,
                                                                        id: 9437281,
                                                                        rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                     {
                                                                           { "NRSignal", 0 },
                                                                           { "NRsubblock", index },
                                                                     },
                                                                        doUseAttributeSpecificRangeCheck: true,
                                                                        displayName: "Phase Compensation Frequency",
                                                                        tag: AttributeTag.PhaseCompensationFrequency.ToString(),
                                                                        folderName: SubblockFolder,
                                                                        stateChecker: new DefaultStateChecker(),
                                                                        defaultValue: 0,
                                                                        unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                                                                        rangeChecker: new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                                                                        formatter: new FrequencyFormatter()));

            // Channel Raster is an enum whose double keys are raster steps in hertz, from 15e3 to
            // 960e3. The default 15e3 shows as "15 kHz". A value outside these six keys has no
            // display name in the map.
            list.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Visible,
                                                                      updateBehavior: UpdateBehavior.CanResultInInvalidSessionStateAndAttributeIsCoerced,
                                                                      id: 9437336,
                                                                      rangeCheckAttributesLocationDictionary: new Dictionary<string, int>
                                                                     {
                                                                           { "NRSignal", 0 },
                                                                           { "NRsubblock", index },
                                                                     },
                                                                      doUseAttributeSpecificRangeCheck: true,
                                                                      displayName: "Channel Raster",
                                                                      tag: AttributeTag.ChannelRaster.ToString(),
                                                                      folderName: SubblockFolder,
                                                                      stateChecker: new DefaultStateChecker(),
                                                                      nameMap: new Dictionary<double, string>
                                                                      {
                                                                          { 15e3, "15 kHz" },
                                                                          { 60e3, "60 kHz" },
                                                                          { 100e3, "100 kHz" },
                                                                          { 120e3, "120 kHz" },
                                                                          { 480e3, "480 kHz" },
                                                                          { 960e3, "960 kHz" }
                                                                      }, defaultValue: 15e3));

            // A new list is built for each call, so each subblock index gets its own attribute
            // objects and address maps.
            return list;
        }
    }
}

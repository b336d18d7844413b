/*
 * Drives a three-tab management panel: a general tab of settlement statistics, a settlers tab
 * listing living, non-travelling settlers with a detail panel, and a buildings tab listing
 * constructions by type with detail views for houses, workplaces and military buildings.
 * Activation wires the tab buttons and opens the general tab; deactivation removes those
 * listeners, hides the statistics and drops the day-clock subscriptions. The settlers and
 * buildings tabs destroy and rebuild their rows from the scene managers each time they are
 * selected, and their detail panels are filled when a row raises its enter event, while a click
 * only moves the highlight and plays a sound. Crop and expedition details stay current by
 * subscribing to the day's minute event while they are shown.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Input.Logic;
using ElleLia.Core.Localization.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Agriculture.Data;
using ElleLia.VF.Agriculture.Logic;
using ElleLia.VF.Breeding.Data;
using ElleLia.VF.Breeding.Logic;
using ElleLia.VF.Construction.Logic;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Gods.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.Raids.Data;
using ElleLia.VF.Raids.Logic;
using ElleLia.VF.Settlement.Data;
using ElleLia.VF.Settlement.Logic;
using ElleLia.VF.Settlement.Presentation;
using ElleLia.VF.Settlement.Summary.Data;
using ElleLia.VF.Settlement.Summary.Presentation;
using ElleLia.VF.UI.Presentation;
using TMPro;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.UI;

namespace ElleLia.VF.Management.Presentation
{
    public partial class ManagementSubpanelUiController : SubpanelUIController
    {
        /// <summary>
        /// Attribute IDs that ShowSettlerDetails looks up in the settler attributes database; each
        /// property builds a new UintID on every read.
        /// </summary>
        private static UintID StrengthAttributeID => new UintID(1572867u);

        private static UintID IntelligenceAttributeID => new UintID(1572866u);

        private static UintID PerceptionAttributeID => new UintID(1572868u);

        private static UintID AgilityAttributeID => new UintID(1572865u);

        private static UintID EnduranceAttributeID => new UintID(1572864u);
        
        /// <summary>
        /// Stores the localized labels, statistics data and sound collection, resolves every scene
        /// manager with the required flag set, and caches the panel's UI references. Panel element
        /// 1 holds the tab groups and tab buttons, 2 the general content, 5 the settlers tab, 6 the
        /// building lists and 7 the building detail views, so these indices must follow the panel
        /// setup.
        /// </summary>
        public ManagementSubpanelUiController(ref PanelControllerBaseData p_baseData, SettlementSummaryStatisticsData p_statisticsData, LocalizedString p_homelessText, LocalizedString p_noProfessionText, LocalizedString p_maleText, LocalizedString p_femaleText, LocalizedString p_healthyText, LocalizedString p_sickText, LocalizedString p_verySickText, SettlementSummaryUiSFXCollection p_sfxCollection) : base(ref p_baseData)
        {
            _statisticsData = p_statisticsData;
            _homelessText = p_homelessText;
            _noProfessionText = p_noProfessionText;
            _maleText = p_maleText;
            _femaleText = p_femaleText;
            _healthyText = p_healthyText;
            _sickText = p_sickText;
            _verySickText = p_verySickText;
            _sfxCollection = p_sfxCollection;

            // Cached once here; every tab, row and building sound is posted on this camera's game
            // object.
            _currentCamera = Camera.main;
            
            _inputSceneManager = SceneContainer.GetElement<IInputSceneManager>(true);
            // UI input is reported as enabled exactly while this subpanel is active, since the
            // delegate reads IsActive each time it runs.
            _inputSceneManager.EnableUiInput += () => IsActive;
            _settlementSceneManager = SceneContainer.GetElement<SettlementSceneManager>(true);
            _localizationProjectManager = SceneContainer.Project.GetElement<ILocalizationProjectManager>(true);
            _happinessSceneManager = SceneContainer.GetElement<IHappinessSceneManager>(true);
            _godsSceneManager = SceneContainer.GetElement<IGodsSceneManager>(true);
            _raidsSceneManager = SceneContainer.GetElement<IRaidsSceneManager>(true);
            _ritualsSceneManager = SceneContainer.GetElement<IRitualsSceneManager>(true);
            _settlementAiSceneManager = SceneContainer.GetElement<ISettlementAiSceneManager>(true);
            _dateTimeManager = SceneContainer.GetElement<IDateTimeSceneManager>(true);
            _settlersSceneManager = SceneContainer.GetElement<ISettlersSceneManager>(true);

            _settlementManager = SceneContainer.GetElement<ISettlementSceneManager>(true);
            _tabsGroup = PanelReferences.PanelElements[1].GetReference<CanvasGroup>("Tabs");
            _generalInfoGroup = PanelReferences.PanelElements[1].GetReference<CanvasGroup>("General_Tab");
            _settlerInfoGroup = PanelReferences.PanelElements[1].GetReference<CanvasGroup>("Settlers_Tab");
            _buildingsInfoGroup = PanelReferences.PanelElements[1].GetReference<CanvasGroup>("Buildings_Tab");
            _generalTabButtonController = PanelReferences.PanelElements[1].GetReference<WorkerBoardTabButtonController>("General_Tab_Button");
            _settlersTabButtonController = PanelReferences.PanelElements[1].GetReference<WorkerBoardTabButtonController>("Settlers_Tab_Button");
            _buildingsTabButtonController = PanelReferences.PanelElements[1].GetReference<WorkerBoardTabButtonController>("Buildings_Tab_Button");

            _playerContent = PanelReferences.PanelElements[2];
            // Every statistic controller found under the general content; they are initialized
            // once below and then shown, ticked and hidden as a group.
            _settlementStatistics = _playerContent.Transform.GetComponentsInChildren<SettlementSummaryStatisticController>();
            _settlersTabContent = PanelReferences.PanelElements[5];
            _settlersTabListVerticalGroup = PanelReferences.PanelElements[5].GetReference<VerticalLayoutGroup>("List");
            _settlersRightPanel = PanelReferences.PanelElements[5].GetReference<CanvasGroup>("Settler_Info");
            _settlersRightPanelName = PanelReferences.PanelElements[5].GetReference<TextMeshProUGUI>("Settler_Name");
            _settlersListUIController = PanelReferences.PanelElements[5].GetReference<SettlementSummaryListUIController>("List_Controller");

            _housesElement = PanelReferences.PanelElements[6].GetReference<SettlementSummaryBuildingTabRefs>("Houses_Ref");
            _extractionElement = PanelReferences.PanelElements[6].GetReference<SettlementSummaryBuildingTabRefs>("Extraction_Ref");
            _productionElement = PanelReferences.PanelElements[6].GetReference<SettlementSummaryBuildingTabRefs>("Production_Ref");
            _agricultureElement = PanelReferences.PanelElements[6].GetReference<SettlementSummaryBuildingTabRefs>("Agriculture_Ref");
            _breedingElement = PanelReferences.PanelElements[6].GetReference<SettlementSummaryBuildingTabRefs>("Breeding_Ref");
            _militaryElement = PanelReferences.PanelElements[6].GetReference<SettlementSummaryBuildingTabRefs>("Military_Ref");
            _storagesElement = PanelReferences.PanelElements[6].GetReference<SettlementSummaryBuildingTabRefs>("Storages_Ref");

            _buildingsRightPanel = PanelReferences.PanelElements[6].GetReference<CanvasGroup>("Right_Panel");
            _houseDetailsController = PanelReferences.PanelElements[7].GetReference<SettlementSummaryBuildingDetailsController>("House_Details_Controller");
            _workplaceDetailsController = PanelReferences.PanelElements[7].GetReference<SettlementSummaryBuildingDetailsController>("Workplace_Details_Controller");
            _militaryDetailsController = PanelReferences.PanelElements[7].GetReference<SettlementSummaryBuildingDetailsController>("Military_Details_Controller");
           
            _cropsDetailsController = PanelReferences.PanelElements[7].GetReference<SettlementSummaryBuildingDetailsController>("Crops_Details_Controller");
            _animalsDetailsController = PanelReferences.PanelElements[7].GetReference<SettlementSummaryBuildingDetailsController>("Breeding_Details_Controller");
            _expeditionsDetailsController = PanelReferences.PanelElements[7].GetReference<SettlementSummaryBuildingDetailsController>("Expeditions_Details_Controller");
            
            _houseDetailsGroup = PanelReferences.PanelElements[7].GetReference<CanvasGroup>("House_Group");
            _workplaceDetailsGroup = PanelReferences.PanelElements[7].GetReference<CanvasGroup>("Workplace_Group");
            _militaryDetailsGroup = PanelReferences.PanelElements[7].GetReference<CanvasGroup>("Military_Group");
            _cropsDetailsGroup = PanelReferences.PanelElements[7].GetReference<CanvasGroup>("Crops_Group");
            _animalsDetailsGroup = PanelReferences.PanelElements[7].GetReference<CanvasGroup>("Breeding_Group");
            // The expeditions counter is found inside the military details element, not directly
            // under panel element 7.
            _expeditionsAmount = _militaryDetailsController.Element.GetReference<TextMeshProUGUI>("Amount");
            _workerSkillLevel = PanelReferences.PanelElements[7].GetReference<TextMeshProUGUI>("Worker_Skill_Text");
            
            // Each statistic gets the scene container and statistics data before any Show or Tick
            // call reaches it.
            foreach (SettlementSummaryStatisticController settlementSummaryStatisticController in _settlementStatistics)
            {
                settlementSummaryStatisticController.Initialize(SceneContainer, p_statisticsData);
            }
            
            // The attribute rows of the settler detail panel, collected once; ShowSettlerDetails
            // fills each one according to its Type.
            _settlerAttributes = new List<SettlementSummaryAttributeController>();
            _settlerAttributes.AddRange(_settlersRightPanel.GetComponentsInChildren<SettlementSummaryAttributeController>());
        }
        /// <summary>
        /// Ticks the general statistics every frame, whichever tab is open.
        /// </summary>
        public override void OnUpdate()
        {
            TickPlayerContent();
        }
        /// <summary>
        /// The Selection object is shown before activation and hidden before deactivation, so it is
        /// visible only while the subpanel is open.
        /// </summary>
        public override void PreActivationLogic()
        {
            base.PreActivationLogic();
            Selection.gameObject.SetActive(true);
        }
        public override void PreDeactivationLogic()
        {
            base.PreDeactivationLogic();
            Selection.gameObject.SetActive(false);
        }
        /// <summary>
        /// Listeners are added on every activation and cleared in DeactivationLogic; without that
        /// clearing, each reopening would stack another handler on every tab button.
        /// </summary>
        public override void ActivationLogic()
        {
            base.ActivationLogic();
            
            // A lambda is needed because SelectGeneralTab has an optional parameter, so its method
            // group does not match the parameterless click delegate. Called here with the default,
            // the tab sound also plays when the panel opens.
            _generalTabButtonController.Button.onClick.AddListener(() => SelectGeneralTab());
            _settlersTabButtonController.Button.onClick.AddListener(SelectSettlersTab);
            _buildingsTabButtonController.Button.onClick.AddListener(SelectBuildingsTab);
            
            SelectGeneralTab();
        }

        public override void DeactivationLogic()
        {
            base.DeactivationLogic();
            
            _generalTabButtonController.Button.onClick.RemoveAllListeners();
            _settlersTabButtonController.Button.onClick.RemoveAllListeners();
            _buildingsTabButtonController.Button.onClick.RemoveAllListeners();
            // Reset hides the general content and lets each statistic run OnHide, and
            // HideBuildingDetails drops the minute-event subscriptions and the selected farm and
            // husbandry buildings.
            Reset();
            HideBuildingDetails();
        }


        /// <summary>
        /// Hides the general content and notifies every statistic; InitializePlayerContent calls it
        /// first so a statistic is always hidden before it is shown again.
        /// </summary>
        private void Reset()
        {
            _playerContent.Transform.gameObject.SetActive(false);
            
            foreach (SettlementSummaryStatisticController settlementSummaryStatisticController in _settlementStatistics)
            {
                settlementSummaryStatisticController.OnHide();
            }
        }

        /// <summary>
        /// All three tab buttons receive the same chosen controller, so each one's SelectButton
        /// call sees which tab is now selected.
        /// </summary>
        private void ToggleButtonSelection(WorkerBoardTabButtonController p_buttonController)
        {
            _generalTabButtonController.SelectButton(p_buttonController);
            _settlersTabButtonController.SelectButton(p_buttonController);
            _buildingsTabButtonController.SelectButton(p_buttonController);
        }

        /// <summary>
        /// The flag only controls the click sound; the content swap and data load always happen.
        /// </summary>
        private void SelectGeneralTab(bool p_playSFX = true)
        {
            if (p_playSFX)
            {
                _sfxCollection.TabButtonSFX?.Post(_currentCamera.gameObject);
            }
            
            // Both alpha and blocksRaycasts are switched, so the hidden tabs become invisible and
            // also stop taking clicks. The settlers and buildings tabs use the same pattern with
            // their own group visible.
            _generalInfoGroup.alpha = 1.0f;
            _generalInfoGroup.blocksRaycasts = true;
            _settlerInfoGroup.alpha = 0.0f;
            _settlerInfoGroup.blocksRaycasts = false;
            _buildingsInfoGroup.alpha = 0.0f;
            _buildingsInfoGroup.blocksRaycasts = false;

            ToggleButtonSelection(_generalTabButtonController);
            LoadGeneralData();
        }
        private void SelectSettlersTab()
        {
            _sfxCollection.TabButtonSFX?.Post(_currentCamera.gameObject);
            _generalInfoGroup.alpha = 0.0f;
            _generalInfoGroup.blocksRaycasts = false;
            _settlerInfoGroup.alpha = 1.0f;
            _settlerInfoGroup.blocksRaycasts = true;
            _buildingsInfoGroup.alpha = 0.0f;
            _buildingsInfoGroup.blocksRaycasts = false;
            
            ToggleButtonSelection(_settlersTabButtonController);
            LoadSettlersData();
        }
        private void SelectBuildingsTab()
        {
            _sfxCollection.TabButtonSFX?.Post(_currentCamera.gameObject);
            _generalInfoGroup.alpha = 0.0f;
            _generalInfoGroup.blocksRaycasts = false;
            _settlerInfoGroup.alpha = 0.0f;
            _settlerInfoGroup.blocksRaycasts = false;
            _buildingsInfoGroup.alpha = 1.0f;
            _buildingsInfoGroup.blocksRaycasts = true;
            
            ToggleButtonSelection(_buildingsTabButtonController);
            LoadBuildingsData();
        }

        /// <summary>
        /// Shows the general content and the tab strip, then shows every statistic for the player's
        /// house.
        /// </summary>
        private void InitializePlayerContent()
        {
            Reset();
            
            _playerContent.Transform.gameObject.SetActive(true);
            _tabsGroup.alpha = 1.0f;
            
            foreach (SettlementSummaryStatisticController settlementSummaryStatisticController in _settlementStatistics)
            {
                settlementSummaryStatisticController.Show(_settlementManager.PlayerHouse);
            }
            
            _isContentLoaded = true;
        }
        
        /// <summary>
        /// The general tab has no list to rebuild, so loading it only re-shows the player content.
        /// </summary>
        private void LoadGeneralData()
        {
            InitializePlayerContent();
        }

        #region General Tab

            /// <summary>
            /// Passes true to every statistic's Tick on each frame.
            /// </summary>
            private void TickPlayerContent()
            {
                foreach (SettlementSummaryStatisticController settlementSummaryStatisticController in _settlementStatistics)
                {
                    settlementSummaryStatisticController.Tick(true);
                }
            }

        #endregion
        
        #region Settlers Tab

            /// <summary>
            /// Rebuilds the settler list from scratch: old rows are destroyed, the detail panel is
            /// hidden and the selection is cleared, so nothing points at a destroyed row.
            /// </summary>
            private void LoadSettlersData()
            {
                _settlersTabContent.DestroyAllRuntimeElements();
                HideSettlerDetails();
                _selectedSettler = null;
                // Travelling settlers are left out, so the list shows only living settlers who are
                // in the settlement.
                foreach (ISettlerAiManager settler in _settlementSceneManager.Settlers.AliveSettlers.Where(x =>
                             !x.Flags.HasFlag(SettlerFlags.Travelling)))
                {
                    SettlementSummarySettlerReferences settlerRef = _settlersTabContent.AddRuntimeElement().GetComponent<SettlementSummarySettlerReferences>();
                    SetSettlerEntryValues(settler, settlerRef);
                    settlerRef.CurrentSettler = settler;
                    
                    // A click moves the highlight and _selectedSettler and plays the sound. Details
                    // are updated through OnSettlerEntryEnter.
                    settlerRef.Button.onClick.AddListener(() =>
                    {
                        _selectedSettler?.DeselectButton();
                        settlerRef.SelectButton();
                        _selectedSettler = settlerRef;
                        _sfxCollection.SettlerButtonSFX?.Post(_currentCamera.gameObject);
                    });
                    settlerRef.OnSettlerEntryEnter += ShowSettlerDetails;
                }   

                // Sorting is set up after all rows exist, so it can order the complete list.
                _settlersListUIController.InitializeSortingLabels(_settlersTabContent);
                _settlersListUIController.SetDefaultSorting(false);
                
                // With at least one row, child 0 of the list layout becomes the highlighted
                // selection, which is the first row as laid out after sorting rather than
                // necessarily the first one added. An empty list leaves no selection.
                if (_settlersTabContent.RuntimeElements.Count > 0)
                {
                    _selectedSettler = _settlersTabListVerticalGroup.transform.GetChild(0).GetComponent<SettlementSummarySettlerReferences>();
                    _selectedSettler.SelectButton();
                }
            }

            /// <summary>
            /// Fills one row with name, home, profession, health and happiness level. This is
            /// shared by the settlers list and by the house detail list.
            /// </summary>
            private void SetSettlerEntryValues(ISettlerAiManager p_settlerManager, SettlementSummarySettlerReferences p_refs)
            {
                p_refs.Name.text = p_settlerManager.BaseInfo.Name;
                // A missing house or construction shows "-" instead of throwing.
                p_refs.Home.text = p_settlerManager.House?.Construction?.Blueprint.Name ?? "-";
                // The false flag lets a settler without a workplace controller give null here,
                // which shows as "-".
                IWorkplaceAiManager workplaceController = p_settlerManager.Container.GetElement<IWorkplaceAiManager>(false);
                p_refs.Profession.text = workplaceController?.Workplace?.SettlersProfession.Name ?? "-";
                // Only Healthy and Sick have their own text; every other sickness state shows the
                // very-sick text.
                p_refs.Health.text = p_settlerManager.Sickness.State == SicknessState.Healthy ? _healthyText.GetLocalizedString() : p_settlerManager.Sickness.State == SicknessState.Sick ? _sickText.GetLocalizedString() : _verySickText.GetLocalizedString();
                p_refs.Happiness.text = _happinessSceneManager.GetHappinessLevelData(p_settlerManager.Happiness.Value).Name;
            }
            
            /// <summary>
            /// Runs when a row raises its enter event. It shows the right panel and rewrites every
            /// attribute row from the settler held by that row.
            /// </summary>
            private void ShowSettlerDetails(SettlementSummarySettlerReferences p_refs)
            {
                _settlersRightPanel.alpha = 1;
                _settlersRightPanelName.text = p_refs.CurrentSettler.BaseInfo.Name;

                //update attributes values
                SettlerAttributesDatabaseSO settlerAttributes = SceneContainer.Project.Databases.GetElement<SettlerAttributesDatabaseSO>(true);
                // Filled by the happiness modifier calls below, which require an out argument.
                string tooltipDescription;
                
                // Each row is initialized again before its value is written. A Type not handled in
                // the switch keeps whatever text Initialize leaves.
                foreach (SettlementSummaryAttributeController attributeController in _settlerAttributes)
                {
                    attributeController.Initialize();
                    
                    switch (attributeController.Type)
                    {
                        case SettlementSummaryAttributeType.Gender:
                            attributeController.Value.text =
                                p_refs.CurrentSettler.BaseInfo.Gender == Gender.Male
                                    ? _maleText.GetLocalizedString()
                                    : _femaleText.GetLocalizedString();
                            break;
                        case SettlementSummaryAttributeType.Strength:
                            attributeController.Value.text =
                                p_refs.CurrentSettler.Attributes
                                    .GetAttributeLevel(settlerAttributes.GetElementByID(StrengthAttributeID))
                                    .ToString();
                            break;
                        // The Skill row shows the level of the IntelligenceAttributeID attribute.
                        case SettlementSummaryAttributeType.Skill:
                            attributeController.Value.text =
                                p_refs.CurrentSettler.Attributes
                                    .GetAttributeLevel(settlerAttributes.GetElementByID(IntelligenceAttributeID))
                                    .ToString();
                            break;
                        case SettlementSummaryAttributeType.Perception:
                            attributeController.Value.text =
                                p_refs.CurrentSettler.Attributes
                                    .GetAttributeLevel(settlerAttributes.GetElementByID(PerceptionAttributeID))
                                    .ToString();
                            break;
                        case SettlementSummaryAttributeType.Agility:
                            attributeController.Value.text =
                                p_refs.CurrentSettler.Attributes
                                    .GetAttributeLevel(settlerAttributes.GetElementByID(AgilityAttributeID))
                                    .ToString();
                            break;
                        case SettlementSummaryAttributeType.Endurance:
                            attributeController.Value.text =
                                p_refs.CurrentSettler.Attributes
                                    .GetAttributeLevel(settlerAttributes.GetElementByID(EnduranceAttributeID))
                                    .ToString();
                            break;
                        // Colours the raw happiness value against two thresholds: the upper end of
                        // level 1's range and the lower end of level 3's range. For example, if
                        // level 1 ends at 30 and level 3 starts at 70, a value of 25 is red, 50 is
                        // plain and 80 is green.
                        case SettlementSummaryAttributeType.Happiness:
                            attributeController.Value.text =
                                p_refs.CurrentSettler.Happiness.HappinessLevel.Name
                                + ReturnValueWithColor(p_refs.CurrentSettler.Happiness.Value, (int)_happinessSceneManager.Config.HappinessLevels[1].Range.y,
                                    (int)_happinessSceneManager.Config.HappinessLevels[3].Range.x);
                            break;
                        case SettlementSummaryAttributeType.HappinessHouse:
                            attributeController.Value.text =
                                (p_refs.CurrentSettler.House?.Construction?.Blueprint.Name ?? _homelessText.GetLocalizedString()) +
                                ReturnValueWithColor(_happinessSceneManager.GetHouseHappinessModifier(p_refs.CurrentSettler, out tooltipDescription), -1, 1);
                            break;
                        // The faith row shows the level reached by the average favor across all
                        // gods, plus the ritual happiness modifier. For example, favor points {10,
                        // 20, 25} sum to 55 and average 18.33, which rounds to 18. With levels at
                        // thresholds 0, 15 and 30, the last level at or below 18 is the 15 one.
                        case SettlementSummaryAttributeType.HappinessFaith:
                            int ritualHappinessModifier = _ritualsSceneManager.GetHappinessModifier(_happinessSceneManager.Config);
                            int[] favorPoints = _godsSceneManager.GetFavorsPoints();
                            int averageFaith = Mathf.RoundToInt((1.0f * favorPoints.Sum()) / favorPoints.Length);
                            // Levels at or below the average are ordered by threshold, and the
                            // last one is taken, so the highest reached level wins regardless of
                            // the order in the data.
                            SettlementSummaryStatisticsData.PointsLevel faithLevelData = _statisticsData.FaithPointsLevels.Where(x => x.PointsThreshold <= averageFaith)
                                .OrderBy(x => x.PointsThreshold).LastOrDefault();
                            attributeController.Value.text = faithLevelData.LevelName.GetLocalizedString() +
                                                             ReturnValueWithColor(ritualHappinessModifier, -1, 1);
                            break;
                        case SettlementSummaryAttributeType.HappinessHealth:
                            attributeController.Value.text =
                                (p_refs.CurrentSettler.Sickness.State == SicknessState.Healthy ? _healthyText.GetLocalizedString() : p_refs.CurrentSettler.Sickness.State == SicknessState.Sick ? _sickText.GetLocalizedString() : _verySickText.GetLocalizedString()) +
                                ReturnValueWithColor(_happinessSceneManager.GetSicknessHappinessModifier(p_refs.CurrentSettler, out tooltipDescription), -1, 1);
                            break;
                        // Unlike the list row, the profession name here is null-checked at each
                        // step, so a missing profession falls back to the no-profession text.
                        case SettlementSummaryAttributeType.HappinesssProfession:
                            IWorkplaceAiManager workplaceController = p_refs.CurrentSettler.Container.GetElement<IWorkplaceAiManager>(false);
                            attributeController.Value.text = (workplaceController?.Workplace?.SettlersProfession?.Name ?? _noProfessionText.GetLocalizedString()) +
                                                             ReturnValueWithColor(_happinessSceneManager.GetProfessionHappinessModifier(p_refs.CurrentSettler, out tooltipDescription), -1, 1);
                            break;
                        case SettlementSummaryAttributeType.HappinessProtection:
                            // The protection level uses the warriors' total PowerPoints divided by
                            // the count of settlement AI objects, then rounded. For example, a
                            // total of 120 over 8 objects gives 15, which picks a level the same
                            // way the faith row does.
                            int securityHappinessModifier = _raidsSceneManager.GetHappinessModifier(_happinessSceneManager.Config);
                            float totalProtection = _raidsSceneManager.Warriors.Sum(x => x.PowerPoints);
                            int averageProtection = Mathf.RoundToInt(totalProtection / _settlementAiSceneManager.Objects.Count);
                            SettlementSummaryStatisticsData.PointsLevel securityLevelData = _statisticsData.ProtectionPointsLevels.Where(x=>x.PointsThreshold <= averageProtection)
                                .OrderBy(x=>x.PointsThreshold).LastOrDefault();
                            attributeController.Value.text = securityLevelData.LevelName.GetLocalizedString() + 
                                ReturnValueWithColor(securityHappinessModifier, -1, 1);
                            break;
                        // Consumption fractions are scaled to percent, so 0.75 shows as "75%". The
                        // modifier is coloured with the fixed thresholds -1 and 1.
                        case SettlementSummaryAttributeType.HappinessNutrition:
                            attributeController.Value.text =
                                $"{p_refs.CurrentSettler.Needs.Consumption.NutritionConsumed * 100}%" +
                                ReturnValueWithColor(_happinessSceneManager.GetNutritionConsumptionHappinessModifier(p_refs.CurrentSettler), -1, 1);
                            break;
                        case SettlementSummaryAttributeType.HappinessFuel:
                            attributeController.Value.text =
                                $"{p_refs.CurrentSettler.Needs.Consumption.FuelConsumed * 100}%" +
                                ReturnValueWithColor(_happinessSceneManager.GetFuelConsumptionHappinessModifier(p_refs.CurrentSettler), -1, 1);
                            break;
                        case SettlementSummaryAttributeType.HappinessHydration:
                            attributeController.Value.text =
                                $"{p_refs.CurrentSettler.Needs.Consumption.HydrationConsumed * 100}%" +
                                ReturnValueWithColor(_happinessSceneManager.GetHydrationConsumptionHappinessModifier(p_refs.CurrentSettler), -1, 1);
                            break;
                        case SettlementSummaryAttributeType.HappinessMeds:
                            attributeController.Value.text =
                                $"{p_refs.CurrentSettler.Needs.Consumption.MedsConsumed * 100}%" +
                                ReturnValueWithColor(_happinessSceneManager.GetMedsConsumptionHappinessModifier(p_refs.CurrentSettler), -1, 1);
                            break;
                        case SettlementSummaryAttributeType.HappinessClothing:
                            attributeController.Value.text =
                                $"{p_refs.CurrentSettler.Needs.Consumption.ClothingConsumed * 100}%" +
                                ReturnValueWithColor(_happinessSceneManager.GetClothingConsumptionHappinessModifier(p_refs.CurrentSettler), -1, 1);
                            break;
                    }
                    
                    // Every ASCII hyphen in the final text, including the minus sign of a negative
                    // modifier, becomes a non-breaking hyphen, so the text layout will not break a
                    // line at it.
                    attributeController.Value.text = attributeController.Value.text.Replace("-", "‑");
                }
            }

            /// <summary>
            /// Hides the panel only through alpha; the attribute texts stay as they are until the
            /// next ShowSettlerDetails.
            /// </summary>
            private void HideSettlerDetails()
            {
                _settlersRightPanel.alpha = 0;
            }
            
            /// <summary>
            /// Appends the value in parentheses, red at or below the negative threshold, green at
            /// or above the positive one, plain otherwise. With -1 and 1, -3 gives "
            /// &lt;color=red&gt;(-3)&lt;/color&gt;", 0 gives " (0)" and 2 gives "
            /// &lt;color=green&gt;(2)&lt;/color&gt;".
            /// </summary>
            private string ReturnValueWithColor(int p_value, int p_minNegativeValue, int p_minPositiveValue)
            {
                // The negative check comes first, so if the thresholds overlap a value that meets
                // both is shown red.
                if (p_value <= p_minNegativeValue)
                {
                    return $" <color=red>({p_value})</color>";
                }
                
                if (p_value >= p_minPositiveValue)
                {
                    return $" <color=green>({p_value})</color>";
                }
                
                return $" ({p_value})";
            }
        #endregion

        #region Buildings Tab

            /// <summary>
            /// Clears the details and the selection, then rebuilds all seven category lists in
            /// order. LoadTab sets the first entry it creates as the selection, so the first
            /// building of the first non-empty category ends up highlighted.
            /// </summary>
            private void LoadBuildingsData()
            {
                HideBuildingDetails();

                _selectedBuilding = null;
                LoadTab(_housesElement);
                LoadTab(_extractionElement);
                LoadTab(_productionElement);
                LoadTab(_agricultureElement);
                LoadTab(_breedingElement);
                LoadTab(_militaryElement);
                LoadTab(_storagesElement);

                _selectedBuilding?.SelectButton();
            }

            /// <summary>
            /// Rebuilds one category list from every construction registered under its type. Each
            /// entry gets its name, occupants and capacity, average happiness, chest weight,
            /// efficiency for workplaces, and click and enter handlers.
            /// </summary>
            private void LoadTab(SettlementSummaryBuildingTabRefs p_element)
            {
                p_element.Element.DestroyAllRuntimeElements();
                foreach (IConstruction construction in _settlementSceneManager.Constructions.ConstructionsLookup[p_element.ConstructionType])
                {
                    SettlementSummaryBuildingReferences constructionEntry = p_element.Element.AddRuntimeElement().GetComponent<SettlementSummaryBuildingReferences>();
                    constructionEntry.Name.text = construction.Blueprint.Name;
                    constructionEntry.Type = p_element.ConstructionType;

                    List<ISettlerAiManager> settlers = null;
                    int settlerCapacity = 0;
                    
                    // Workplace occupants come wrapped in WorkplaceAiManager, so each one is
                    // unwrapped to its settler.
                    if (construction.Implementer is IWorkplaceSettlersControllable workplace)
                    {
                        // An 'as' cast: if the controller is some other type,
                        // workplaceSettlersController is null and the loop below throws.
                        WorkplaceSettlersController workplaceSettlersController = workplace.SettlersController as WorkplaceSettlersController;

                        settlers = new List<ISettlerAiManager>();
                        foreach(WorkplaceAiManager settler in workplaceSettlersController.Settlers)
                        {
                            settlers.Add(settler.Settler);
                        }
                        settlerCapacity = workplace.SettlersController.MaxSettlerCount;

                        SetupWorkerEfficiency(construction.Implementer, constructionEntry);
                    }
                    // This is a separate if rather than an else: an implementer of both interfaces
                    // ends with this list and capacity in place of the workplace ones.
                    if (construction.Implementer is ISettlersControllable settlersControllable)
                    {
                        settlers = new List<ISettlerAiManager>();
                        settlers.AddRange(settlersControllable.SettlersController.Settlers);
                        settlerCapacity = settlersControllable.SettlersController.MaxSettlerCount;
                    }
                    // Null here means the building holds no settlers. The house details then list
                    // nobody, and the count and happiness cells get one of the fallbacks below.
                    constructionEntry.Settlers = settlers;
                    
                    if (settlers != null)
                    {
                        int happiness = _happinessSceneManager.GetAverageSettlersHappiness(settlers);
                        // Shown as occupants over capacity, for example "3/5". An empty building
                        // shows "-" for happiness instead of a level.
                        constructionEntry.SettlerCount.text = $"{settlers.Count}/{settlerCapacity}";
                        constructionEntry.Happiness.text = settlers.Count <= 0 ? "-" : _happinessSceneManager.GetHappinessLevelData(happiness).Name ?? "";
                    }
                    else if(_militaryDetailsController.ConstructionType.Contains(constructionEntry.Type))
                    {
                        // Military buildings have no own occupants, so every warrior in the raids
                        // manager is used, and the count shows the plain warrior total with no
                        // capacity.
                        settlers = new List<ISettlerAiManager>();
                        foreach (WarriorController warrior in _raidsSceneManager.Warriors)
                        {
                            settlers.Add(warrior.Settler);
                        }
                        int happiness = _happinessSceneManager.GetAverageSettlersHappiness(settlers);
                        int dynamicSettlerCapacity = _settlementSceneManager.Settlers.AliveSettlers.Count(x =>
                            !x.Flags.HasFlag(SettlerFlags.Travelling));
                        constructionEntry.SettlerCount.text = $"{_raidsSceneManager.Warriors.Count}";
                        constructionEntry.Happiness.text = _raidsSceneManager.Warriors.Count <= 0 ? "-" :
                            _happinessSceneManager.GetHappinessLevelData(happiness).Name ?? "";
                    }
                    else
                    {
                        constructionEntry.SettlerCount.text = "-";
                        constructionEntry.Happiness.text = "-";
                    }

                    // A weight of zero, whether from empty chests or no chests at all, is shown as
                    // "-".
                    float totalWeight = GetTotalChestWeight(construction);
                    constructionEntry.TotalChestWeight.text = totalWeight > 0 ? totalWeight.ToString() : "-";
                    constructionEntry.CurrentBuilding = construction;
                    // A click only moves the highlight, updates _selectedBuilding and plays the
                    // sound; the detail panel is filled through OnBuildingEntryEnter.
                    constructionEntry.Button.onClick.AddListener(() =>
                    {
                        _selectedBuilding?.DeselectButton();
                        constructionEntry.SelectButton();
                        _selectedBuilding = constructionEntry;
                        _sfxCollection.BuildingButtonSFX?.Post(_currentCamera.gameObject);
                    });
                    constructionEntry.OnBuildingEntryEnter += ShowBuildingDetails;

                    // Only the first entry created since LoadBuildingsData cleared the selection
                    // takes it, so later categories do not override an earlier one.
                    if (_selectedBuilding == null)
                    {
                        _selectedBuilding = constructionEntry;
                    }
                }
            }
            
            /// <summary>
            /// Sums the inventory weight of every lootable container under the construction site's
            /// functional objects, counting each inventory once. For example, a first chest with
            /// inventory A of weight 10, then two containers sharing inventory B of weight 5, then
            /// another container on A gives 10 + 5 = 15.
            /// </summary>
            private float GetTotalChestWeight(IConstruction p_construction)
            {
                // A missing construction or site has no chests and counts as zero weight.
                if (p_construction == null || p_construction.Site == null)
                {
                    return 0.0f;
                }
                
                ILootableObjectManager firstController = null;
                float chestsWeight = 0.0f;
                HashSet<Inventory> countedInventories = new HashSet<Inventory>();
                
                foreach (FunctionalObject functionalObject in p_construction.Site.FunctionalObjects)
                {
                    foreach (ObjectInstaller objectInstaller in functionalObject.References.Object.GetComponentsInChildren<ObjectInstaller>())
                    {
                        var lootable = objectInstaller.ObjectContainer.GetElement<ILootableObjectManager>(false);
                        if (lootable != null)
                        {
                            // The first lootable found is stored apart, and only later lootables
                            // whose inventory differs from it are summed here, each inventory once.
                            // Its own weight is added once at the end.
                            if (firstController != null && firstController.Inventory != lootable.Inventory && countedInventories.Add(lootable.Inventory))
                            {
                                chestsWeight += lootable.Inventory.TotalWeight;
                            }

                            if (firstController == null)
                            {
                                firstController = lootable;
                            }
                        }
                    }
                }

                // With no lootable found, the weight is zero, which LoadTab shows as "-".
                if (firstController == null)
                {
                    return 0.0f;
                }
                
                return firstController.Inventory.TotalWeight + chestsWeight;
            }

            /// <summary>
            /// Only implementers that control efficiency get a value. Others leave the
            /// WorkEfficiency text as the entry prefab has it.
            /// </summary>
            private void SetupWorkerEfficiency(IConstructionImplementer p_implementer, SettlementSummaryBuildingReferences p_buildingReference)
            {
                if (!(p_implementer is IWorkplaceEfficiencyControllable controllable))
                {
                    return;
                }
                
                // The efficiency fraction is shown as a percent with one decimal, so 0.8732
                // becomes "87.3%".
                p_buildingReference.WorkEfficiency.text = $"{System.Math.Round(controllable.EfficiencyController.Efficiency * 100, 1)}%";
            }

            /// <summary>
            /// Shows the right panel and sets each detail group's visibility from whether the
            /// building's type is listed in that group's controller. If a type is in more than one
            /// list, all matching groups become visible, but only the first matching branch (house,
            /// then workplace, then military) fills its content.
            /// </summary>
            private void ShowBuildingDetails(SettlementSummaryBuildingReferences p_buildingRefs)
            {
                _buildingsRightPanel.alpha = 1;
                bool occupant = _houseDetailsController.ConstructionType.Contains(p_buildingRefs.Type);
                bool worker = _workplaceDetailsController.ConstructionType.Contains(p_buildingRefs.Type);
                bool military = _militaryDetailsController.ConstructionType.Contains(p_buildingRefs.Type);
                _houseDetailsGroup.alpha = occupant ? 1 : 0;
                _workplaceDetailsGroup.alpha = worker ? 1 : 0;
                _militaryDetailsGroup.alpha = military ? 1 : 0;
                // All three detail lists are emptied on every call, so rows from the previously
                // hovered building never remain.
                _houseDetailsController.Element.DestroyAllRuntimeElements();
                _workplaceDetailsController.Element.DestroyAllRuntimeElements();
                _militaryDetailsController.Element.DestroyAllRuntimeElements();

                if (occupant)
                {
                    _houseDetailsController.Title.text = p_buildingRefs.CurrentBuilding.Blueprint.Name;
                    
                    // Without an occupant list, the title is set and the list stays empty.
                    if (p_buildingRefs.Settlers == null)
                    {
                        return;
                    }
                    
                    foreach (ISettlerAiManager houseSettler in p_buildingRefs.Settlers)
                    {
                        SettlementSummarySettlerReferences settlerRef = _houseDetailsController.Element.AddRuntimeElement().GetComponent<SettlementSummarySettlerReferences>();
                        SetSettlerEntryValues(houseSettler, settlerRef);
                    }
                }
                else if (worker)
                {
                    // Unsubscribing first means a crops subscription from a previously shown farm
                    // is dropped, and the += below never leaves two subscriptions at once.
                    _dateTimeManager.Day.OnMinutesAdded -= ShowCropsDetails;

                    _workplaceDetailsController.Title.text = p_buildingRefs.CurrentBuilding.Blueprint.Name;

                    // Shows the name of the attribute the building's profession relies on, or
                    // empty text when the implementer is not a workplace building or any step is
                    // null.
                    _workerSkillLevel.text = p_buildingRefs.CurrentBuilding.Implementer is IWorkplaceBuilingManager workBuilding ? workBuilding?.SettlersProfession?.Attribiute?.Name ?? "" : "";
                    // Both sub-panels are turned off first and switched back on only if this
                    // building's type and implementer match.
                    _cropsDetailsGroup.gameObject.SetActive(false);
                    _animalsDetailsGroup.gameObject.SetActive(false);
                    if (_cropsDetailsController.ConstructionType.Contains(p_buildingRefs.Type))
                    {
                        if(p_buildingRefs.CurrentBuilding.Implementer is IFarmshedObjectManager farmshed)
                        {
                            _currentFarmshedBuilding = farmshed;
                            
                            _dateTimeManager.Day.OnMinutesAdded += ShowCropsDetails;
                            // Filled once right away, and after that on every minute the day
                            // advances. The argument is not used by ShowCropsDetails.
                            ShowCropsDetails(0);
                        }
                    }
                    if (_animalsDetailsController.ConstructionType.Contains(p_buildingRefs.Type))
                    {
                        if(p_buildingRefs.CurrentBuilding.Implementer is IHusbandryObjectManager husbandry)
                        {
                            _currentHusbandryBuilding = husbandry;
                            
                            // Animal details are filled only once, with no minute subscription, so
                            // they do not change until the building is shown again.
                            ShowAnimalsDetails();
                        }
                    }
                    
                    // The crop and animal sections above are already filled even when the building
                    // has no occupant list.
                    if (p_buildingRefs.Settlers == null)
                    {
                        return;
                    }
                    
                    foreach (ISettlerAiManager workplaceSettler in p_buildingRefs.Settlers)
                    {
                        SettlementSummaryWorkerReferences workerRef = _workplaceDetailsController.Element.AddRuntimeElement().GetComponent<SettlementSummaryWorkerReferences>();
                        SetWorkerEntryValues(workplaceSettler, workerRef);
                    }
                }
                else if(military)
                {
                    _militaryDetailsController.Title.text = p_buildingRefs.CurrentBuilding.Blueprint.Name;
                    // Removing before adding keeps exactly one expedition subscription when
                    // military details are shown again and again.
                    _dateTimeManager.Day.OnMinutesAdded -= ShowExpeditionsDetails;
                    _dateTimeManager.Day.OnMinutesAdded += ShowExpeditionsDetails;
                    // The warrior list is built from every warrior in the raids manager, not from
                    // the hovered building.
                    ShowExpeditionsDetails(0);
                    foreach (WarriorController warrior in _raidsSceneManager.Warriors)
                    {
                        SettlementSummaryWarriorReferences warriorRef = _militaryDetailsController.Element.AddRuntimeElement().GetComponent<SettlementSummaryWarriorReferences>();
                        SetWarriorEntryValues(warrior, warriorRef);
                    }
                }
            }

            /// <summary>
            /// Clears the farm and husbandry references and removes both minute handlers, so no
            /// hidden panel keeps refreshing. It runs on deactivation and at the start of every
            /// buildings tab load.
            /// </summary>
            private void HideBuildingDetails()
            {
                _currentHusbandryBuilding = null;
                _currentFarmshedBuilding = null;
                _dateTimeManager.Day.OnMinutesAdded -= ShowCropsDetails;
                _dateTimeManager.Day.OnMinutesAdded -= ShowExpeditionsDetails;
                _buildingsRightPanel.alpha = 0;
            }

            /// <summary>
            /// Fills a worker row the same way as a settler row, except that the Profession cell
            /// shows the settler's level in the profession's attribute, or empty text when the
            /// settler has no workplace controller.
            /// </summary>
            private void SetWorkerEntryValues(ISettlerAiManager p_settlerManager, SettlementSummaryWorkerReferences p_refs)
            {
                p_refs.Name.text = p_settlerManager.BaseInfo.Name;
                p_refs.Home.text = p_settlerManager.House?.Construction?.Blueprint.Name ?? "-";
                IWorkplaceAiManager workplaceController = p_settlerManager.Container.GetElement<IWorkplaceAiManager>(false);
                p_refs.Profession.text = workplaceController != null ? p_settlerManager
                    .Attributes.GetAttributeLevel(workplaceController?.Workplace.SettlersProfession.Attribiute).ToString() : "";
                p_refs.Health.text = p_settlerManager.Sickness.State == SicknessState.Healthy ? _healthyText.GetLocalizedString() : p_settlerManager.Sickness.State == SicknessState.Sick ? _sickText.GetLocalizedString() : _verySickText.GetLocalizedString();
                p_refs.Happiness.text = _happinessSceneManager.GetHappinessLevelData(p_settlerManager.Happiness.Value).Name;
            }
            
            private void SetWarriorEntryValues(WarriorController p_warrior, SettlementSummaryWarriorReferences p_refs)
            {
                p_refs.Name.text = p_warrior.Settler.BaseInfo.Name;
                // Shown as level followed by rank name, for example "3 (Veteran)".
                p_refs.Rank.text = $"{p_warrior.Level} ({p_warrior.Rank.Name})";
                p_refs.Health.text = p_warrior.Settler.Sickness.State == SicknessState.Healthy ? _healthyText.GetLocalizedString() : p_warrior.Settler.Sickness.State == SicknessState.Sick ? _sickText.GetLocalizedString() : _verySickText.GetLocalizedString();
                p_refs.Attack.text = p_warrior.PowerPoints.ToString();
                p_refs.Defence.text = p_warrior.DefencePoints.ToString();
                p_refs.Salary.text = p_warrior.Rank.Wage.ToString();
            }

            /// <summary>
            /// Rebuilds the crops list of the current farm shed by grouping its fields by current
            /// scheme. Fields that are null or have no scheme are skipped. For each scheme it shows
            /// the field count and the growing, ready and decayed counts.
            /// </summary>
            private void ShowCropsDetails(byte p_minutes)
            {
                _cropsDetailsGroup.gameObject.SetActive(true);
                _cropsDetailsController.Element.DestroyAllRuntimeElements();
                // Counts fields per scheme. For example, fields planted A, A, B give A→2 and B→1,
                // which makes one row each.
                Dictionary<AgricultureSchemeSO, int> schemesCount = new Dictionary<AgricultureSchemeSO, int>();
                foreach (AgricultureInteractableManager agricultureFieldController in _currentFarmshedBuilding.FieldsController.Fields)
                {
                    if (agricultureFieldController == null || agricultureFieldController.CurrentScheme == null)
                    {
                        continue;
                    }
                    
                    if (!schemesCount.ContainsKey(agricultureFieldController.CurrentScheme))
                    {
                        schemesCount.Add(agricultureFieldController.CurrentScheme, 1);
                    }
                    else
                    {
                        schemesCount[agricultureFieldController.CurrentScheme]++;
                    }
                }

                foreach (KeyValuePair<AgricultureSchemeSO,int> keyValuePair in schemesCount)
                {
                    SettlementSummaryFarmingBuildingReferences farmingRef = _cropsDetailsController.Element.AddRuntimeElement().GetComponent<SettlementSummaryFarmingBuildingReferences>();
                    farmingRef.Name.text = keyValuePair.Key.Name;
                    farmingRef.FieldCount.text = keyValuePair.Value.ToString();
                    FieldsInformation cropsInfo = _currentFarmshedBuilding.FieldsController.GetFieldsInformation(keyValuePair.Key);
                    farmingRef.FieldsGrowing.text = cropsInfo.GrowingAmount.ToString();
                    farmingRef.FieldsReady.text = cropsInfo.GrowthAmount.ToString();
                    farmingRef.FieldsDecayed.text = cropsInfo.SpoiledAmount.ToString();
                    // Expected yield is the field count times the stage config's CropsAmount, so 3
                    // fields at 4 crops gives 12. If the scheme has no such config, the product is
                    // null and the text is empty.
                    farmingRef.EndAmount.text = (keyValuePair.Value * keyValuePair.Key.GetStageConfig<AgricultureGrowthStageConfigSO>()?.CropsAmount).ToString();
                }
            }
            
            /// <summary>
            /// Rebuilds the animal list of the current husbandry building, one row per animal
            /// scheme with the owned count, each renewable product's amount for that count, and the
            /// total feed.
            /// </summary>
            private void ShowAnimalsDetails()
            {
                _animalsDetailsGroup.gameObject.SetActive(true);
                _animalsDetailsController.Element.DestroyAllRuntimeElements();
                Dictionary<AnimalSchemeSO, int> schemesCount = new Dictionary<AnimalSchemeSO, int>();

                foreach (IAnimalObjectManager animal in _currentHusbandryBuilding.Animals)
                {
                    if (!schemesCount.ContainsKey(animal.Data.Scheme))
                    {
                        schemesCount.Add(animal.Data.Scheme, 1);
                    }
                    else
                    {
                        schemesCount[animal.Data.Scheme]++;
                    }
                }

                foreach (KeyValuePair<AnimalSchemeSO,int> keyValuePair in schemesCount)
                {
                    SettlementSummaryBreedingBuildingReferences breedingRef = _animalsDetailsController.Element.AddRuntimeElement().GetComponent<SettlementSummaryBreedingBuildingReferences>();
                    breedingRef.Name.text = keyValuePair.Key.Name;
                    breedingRef.OwnedAmount.text = keyValuePair.Value.ToString();
                    // Each product row gets its amount string for the owned count and the item's
                    // icon.
                    foreach(ItemReference itemReference in keyValuePair.Key.RenewableResources)
                    {
                        SettlementSummaryBreedingBuildingReferencesProduct product = breedingRef.Production.AddRuntimeElement()
                            .GetComponent<SettlementSummaryBreedingBuildingReferencesProduct>();
                        product.ProductAmount.text =
                            itemReference.GetAmountStringWithRange(keyValuePair.Value);
                        product.ProductIcon.sprite = itemReference.ItemScheme.Data.Icon;
                    }

                    // Required feed is the per-animal FeedAmount times the owned count, so 4
                    // animals at 2 each gives 8. Schemes without feeding show "-" and hide the
                    // food icon.
                    if (keyValuePair.Key.RequiresFeeding)
                    {
                        breedingRef.RequiredFood.text = (keyValuePair.Key.FeedAmount * keyValuePair.Value).ToString();
                    }
                    else
                    {
                        breedingRef.RequiredFood.text = "-";
                        breedingRef.RequiredFoodIcon.gameObject.SetActive(false);
                    }
                }
            }

            /// <summary>
            /// Lists every running expedition across all sectors and updates the counter. The
            /// minute argument is unused, so the method can serve directly as the day-event
            /// handler.
            /// </summary>
            private void ShowExpeditionsDetails(byte p_minutes)
            {
                _expeditionsDetailsController.Element.DestroyAllRuntimeElements();
                int expeditions = 0;
                
                foreach (SectorController sectorController in _raidsSceneManager.Sectors)
                {
                    foreach (ExpeditionController expedition in sectorController.Expeditions)
                    {
                        if (!expedition.IsRunning)
                        {
                            continue;
                        }
                        
                        expeditions++;
                        SettlementSummaryMilitaryBuildingReferences expeditionReference = _expeditionsDetailsController.Element.AddRuntimeElement().GetComponent<SettlementSummaryMilitaryBuildingReferences>();
                        expeditionReference.Name.text = expedition.Definition.Name;
                        expeditionReference.Warriors.text = expedition.Warriors.Length.ToString();
                        expeditionReference.Attack.text = expedition.PowerPoints.ToString();
                        expeditionReference.Defence.text = expedition.DefencePoints.ToString();
                        // The time value is split by 60 into two zero-padded parts, so 125 shows
                        // as "02:05".
                        expeditionReference.Time.text = $"{expedition.Time / 60:00}:{expedition.Time % 60:00}";
                    }
                }

                // Shown as running expeditions over the maximum number of boats, for example
                // "2/4". Without a boats controller the right side is empty, giving "2/".
                _expeditionsAmount.text = $"{expeditions}/{_raidsSceneManager.BoatsController?.MaxBoats}";
            }

        #endregion
    }
}

/*
 * Fields of the Management subpanel controller, declared in one part of a partial class. They hold
 * the localized texts, sound collection and camera, the scene and project services, the three tabs
 * with their content groups and buttons, the settler list and details widgets, the building lists
 * and details sections, and the current selection with a loaded flag.
 */
using System.Collections.Generic;
using ElleLia.Core.Input.Logic;
using ElleLia.Core.Localization.Logic;
using ElleLia.Core.UI.Presentation;
using ElleLia.VF.Agriculture.Logic;
using ElleLia.VF.Breeding.Logic;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Gods.Logic;
using ElleLia.VF.Raids.Logic;
using ElleLia.VF.Settlement.Logic;
using ElleLia.VF.Settlement.Presentation;
using ElleLia.VF.Settlement.Summary.Presentation;
using TMPro;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.UI;

namespace ElleLia.VF.Management.Presentation
{
    public partial class ManagementSubpanelUiController
    {
        private SettlementSummaryStatisticsData _statisticsData;
        /// <summary>
        /// Seven localized strings: one for a settler with no home, one for no profession, two
        /// genders and three sickness states. These match the Gender values and the Healthy, Sick
        /// and VerySick states that settlers carry.
        /// </summary>
        private LocalizedString _homelessText;
        private LocalizedString _noProfessionText;
        private LocalizedString _maleText;
        private LocalizedString _femaleText;
        private LocalizedString _healthyText;
        private LocalizedString _sickText;
        private LocalizedString _verySickText;
        private SettlementSummaryUiSFXCollection _sfxCollection;
        private Camera _currentCamera;

        /// <summary>
        /// Services the controller reads from. Settlement is held twice, once as the concrete
        /// SettlementSceneManager and once through ISettlementSceneManager.
        /// </summary>
        private IInputSceneManager _inputSceneManager;
        private SettlementSceneManager _settlementSceneManager;
        private ILocalizationProjectManager _localizationProjectManager;
        private IHappinessSceneManager _happinessSceneManager;
        private IGodsSceneManager _godsSceneManager;
        private IRaidsSceneManager _raidsSceneManager;
        private IRitualsSceneManager _ritualsSceneManager;
        private ISettlementAiSceneManager _settlementAiSceneManager;
        private IDateTimeSceneManager _dateTimeManager;
        private ISettlersSceneManager _settlersSceneManager;
        private ISettlementSceneManager _settlementManager;

        /// <summary>
        /// Each of the three tabs has its own content CanvasGroup and
        /// WorkerBoardTabButtonController.
        /// </summary>
        private CanvasGroup _tabsGroup;
        private CanvasGroup _generalInfoGroup;
        private CanvasGroup _settlerInfoGroup;
        private CanvasGroup _buildingsInfoGroup;
        private WorkerBoardTabButtonController _generalTabButtonController;
        private WorkerBoardTabButtonController _settlersTabButtonController;
        private WorkerBoardTabButtonController _buildingsTabButtonController;

        private PanelElement _playerContent;
        private SettlementSummaryStatisticController[] _settlementStatistics;
        private PanelElement _settlersTabContent;
        private VerticalLayoutGroup _settlersTabListVerticalGroup;
        private CanvasGroup _settlersRightPanel;
        private TextMeshProUGUI _settlersRightPanelName;
        private SettlementSummaryListUIController _settlersListUIController;
        private List<SettlementSummaryAttributeController> _settlerAttributes;

        /// <summary>
        /// There are seven building lists, one per category, and each pairs a PanelElement with its
        /// ConstructionType.
        /// </summary>
        private SettlementSummaryBuildingTabRefs _housesElement;
        private SettlementSummaryBuildingTabRefs _extractionElement;
        private SettlementSummaryBuildingTabRefs _productionElement;
        private SettlementSummaryBuildingTabRefs _agricultureElement;
        private SettlementSummaryBuildingTabRefs _breedingElement;
        private SettlementSummaryBuildingTabRefs _militaryElement;
        private SettlementSummaryBuildingTabRefs _storagesElement;

        private CanvasGroup _buildingsRightPanel;
        /// <summary>
        /// There are six details sections but only five groups, because the expeditions section has
        /// no CanvasGroup field of its own.
        /// </summary>
        private SettlementSummaryBuildingDetailsController _houseDetailsController;
        private SettlementSummaryBuildingDetailsController _workplaceDetailsController;
        private SettlementSummaryBuildingDetailsController _militaryDetailsController;
        private SettlementSummaryBuildingDetailsController _cropsDetailsController;
        private SettlementSummaryBuildingDetailsController _animalsDetailsController;
        private SettlementSummaryBuildingDetailsController _expeditionsDetailsController;
        private CanvasGroup _houseDetailsGroup;
        private CanvasGroup _workplaceDetailsGroup;
        private CanvasGroup _militaryDetailsGroup;
        private CanvasGroup _cropsDetailsGroup;
        private CanvasGroup _animalsDetailsGroup;
        private TextMeshProUGUI _expeditionsAmount;
        private TextMeshProUGUI _workerSkillLevel;

        /// <summary>
        /// Selection state: the chosen settler row, the chosen building row, and the farmshed and
        /// husbandry managers currently tracked.
        /// </summary>
        private bool _isContentLoaded;
        private SettlementSummarySettlerReferences _selectedSettler;
        private SettlementSummaryBuildingReferences _selectedBuilding;
        private IFarmshedObjectManager _currentFarmshedBuilding;
        private IHusbandryObjectManager _currentHusbandryBuilding;
    }
}

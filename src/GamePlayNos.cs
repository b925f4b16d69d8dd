/// <summary>
/// The six kitchens (worlds), numbered as gpNumber in the level data.
/// </summary>
public enum GamePlayNos
{
    BaseElements = 0,
    BaseMechanicsWithNewItems = 1,
    IntermidiateItemsWithOldBaseGamePlayMechanics = 2,
    AddingNewItemsWithIntermidiateItems = 3,
    AddingNewItemsOfBaseElementsWithIntermidiateItems = 4,
    AddingNewItemsOfBaseElementsWithIntermidiateItemsContinued = 5,
}

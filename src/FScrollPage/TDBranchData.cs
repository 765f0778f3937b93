/// <summary>
/// Declares shared enums and one interface that hold no behaviour: Branch content schemas, item
/// conditions and event types; an IronSource banner position whose members start at 1; and, in
/// FScrollPage, a slide direction plus IFScrollItem, which scroll items implement to be set up with
/// their page and ID and to react to clicks and pitch.
/// </summary>
public enum BranchContentSchema
{
    COMMERCE_AUCTION,
    COMMERCE_BUSINESS,
    COMMERCE_OTHER,
    COMMERCE_PRODUCT,
    COMMERCE_RESTAURANT,
    COMMERCE_SERVICE,
    COMMERCE_TRAVEL_FLIGHT,
    COMMERCE_TRAVEL_HOTEL,
    COMMERCE_TRAVEL_OTHER,
    GAME_STATE,
    MEDIA_IMAGE,
    MEDIA_MIXED,
    MEDIA_MUSIC,
    MEDIA_OTHER,
    MEDIA_VIDEO,
    OTHER,
    TEXT_ARTICLE,
    TEXT_BLOG,
    TEXT_OTHER,
    TEXT_RECIPE,
    TEXT_REVIEW,
    TEXT_SEARCH_RESULTS,
    TEXT_STORY,
    TEXT_TECHNICAL_DOC,
    NONE
}
public enum BranchCondition
{
    OTHER, NEW, GOOD, FAIR, POOR, USED, REFURBISHED, EXCELLENT, NONE
}
public enum BranchEventType
{
    ADD_TO_CART, ADD_TO_WISHLIST, VIEW_CART, INITIATE_PURCHASE, ADD_PAYMENT_INFO, PURCHASE, SPEND_CREDITS, SEARCH, VIEW_ITEM, VIEW_ITEMS, RATE, SHARE, COMPLETE_REGISTRATION, COMPLETE_TUTORIAL, ACHIEVE_LEVEL, UNLOCK_ACHIEVEMENT
}
public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2
}

namespace FScrollPage
{
    public enum FSlideType
    {
        Horizontal,//横向切换
        Vertical//纵向切换
    }

    interface IFScrollItem
    {
        void OnScrollInit(FScrollPage page, int ItemID);
        void OnScrollClick();
        void OnScrollPitch();
    }
}

namespace fenlaRix.droid
{
    /// <summary>
    /// If this interface in implemented by a fragment, it will be called through a call of the MainActivity when the
    /// view state of this fragment becomes visible (or was visible before and becomes visible again).
    /// </summary>
    interface IFragmentVisibilityListener
    {
        void OnFragmentBecomesVisible();
    }
}

/*
 * Bundles the enter, stay and exit trigger callbacks into one value type, set together through the
 * constructor.
 */
namespace DressForWork
{
    public struct TrigerData
    {
        public Events.OnTrigerEvent OnTrigerEnter;
        public Events.OnTrigerEvent OnTrigerStay;
        public Events.OnTrigerEvent OnTrigerExit;

        public TrigerData(Events.OnTrigerEvent onTrigerEnter, Events.OnTrigerEvent onTrigerStay, Events.OnTrigerEvent onTrigerExit)
        {
            OnTrigerEnter = onTrigerEnter;
            OnTrigerStay = onTrigerStay;
            OnTrigerExit = onTrigerExit;
        }
    }
}

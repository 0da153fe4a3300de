/*
 * Holds animator parameter names as shared read-only strings, so callers don't repeat the
 * literals.
 */
using UnityEngine;

namespace DressForWork
{
    public static class AnimatorParameter
    {
        public static readonly string Walk = "Walk";
        public static readonly string StopWalk = "StopWalk";
        public static readonly string StepForward = "StepForwardToJudgment";
    }
}

namespace RenreVex.Animations
{
    using System.Collections;

    using UnityEngine;

    /// <summary>
    /// Coroutine helpers that fire an Animator trigger after an optional delay and can destroy the
    /// animated object afterwards.
    /// </summary>
    public static class Animations
    {
        /// <summary>
        /// Nests the animation in the caller's coroutine, so the caller resumes only after
        /// initialDelay has passed and the trigger is set.
        /// </summary>
        public static IEnumerator Run(
            Animator animator,
            string trigger,
            float initialDelay = 0f,
            float destroyDelay = 0f)
        {
            // Run custom animation
            yield return RunAnimation(animator, trigger, initialDelay, destroyDelay);
        }

        /// <summary>
        /// Starts the animation on instance and returns after one frame, so delays of successive
        /// calls overlap instead of adding up.
        /// </summary>
        public static IEnumerator RunAsync(
            MonoBehaviour instance,
            Animator animator,
            string trigger,
            float initialDelay = 0f,
            float destroyDelay = 0f)
        {
            // Run custom animation
            instance.StartCoroutine(RunAnimation(animator, trigger, initialDelay, destroyDelay));

            // Costs the caller one frame per call, so a chain of RunAsync calls staggers them by a
            // frame each.
            yield return null;
        }

        /// <summary>
        /// Assumes the trigger leads to the named state on layer 0; if it never does, the first
        /// loop spins forever.
        /// </summary>
        public static IEnumerator RunAndHoldUntilFinished(Animator animator, string trigger, string animation)
        {
            // Start animation
            animator.SetTrigger(trigger);
            // Gives the Animator a frame to pick up the trigger before its state is checked.
            yield return null;

            // Run until we start showing our desired animator
            do
            {
                yield return null;
            }
            while (!animator.GetCurrentAnimatorStateInfo(0).IsName(animation));

            // Run until our animation has finished
            do
            {
                yield return null;
            }
            while (animator.GetCurrentAnimatorStateInfo(0).IsName(animation));
        }

        /// <summary>
        /// A destroyDelay of exactly 0 means keep the object; any other value destroys it that many
        /// seconds after the trigger.
        /// </summary>
        private static IEnumerator RunAnimation(
            Animator animator,
            string trigger,
            float initialDelay = 0f,
            float destroyDelay = 0f)
        {
            // Wait a bit until it's time to animate
            yield return new WaitForSeconds(initialDelay);

            // Start animation
            animator.SetTrigger(trigger);

            // Destroy after animation if its needed
            if (destroyDelay != 0f)
            {
                // Destroys the whole GameObject, so the Animator reference is unusable afterwards.
                Object.Destroy(animator.gameObject, destroyDelay);
            }
        }
    }
}

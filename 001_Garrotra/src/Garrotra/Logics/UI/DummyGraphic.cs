/*
 * A Graphic that draws no mesh and passes its crossfades on. Each CrossFadeAlpha or CrossFadeColor
 * call first fades this object's own renderer through the base method, then repeats the same call
 * with the same arguments on every inspector-listed target and, when child syncing is on, on the
 * child Graphics collected in Start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Garrotra.Logics.UI
{
    public class DummyGraphic : Graphic
    {
        [SerializeField] bool _colorSyncInChildren = false;
        /// <summary>
        /// Targets may also be children; such a Graphic then receives each fade twice with the same
        /// arguments.
        /// </summary>
        [SerializeField] Graphic[] _colorSyncTargets = default;

        Graphic[] _childrenGraphic;

        protected override void Start()
        {
            base.Start();

            // Children are collected once in Start, so Graphics added later do not receive fades.
            // This object's own Graphic is left out, so a fade is not passed back to itself.
            if (_colorSyncInChildren)
            {
                // GetComponentsInChildren skips inactive objects here, so children inactive at
                // Start are never faded.
                _childrenGraphic = GetComponentsInChildren<Graphic>().Where(g => g != this).ToArray();
            }
        }

        /// <summary>
        /// Clearing the vertex helper leaves nothing to draw while the object stays a Graphic with
        /// a color and a canvas renderer.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }

        public override void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            base.CrossFadeAlpha(alpha, duration, ignoreTimeScale);
            if (_colorSyncTargets != null && _colorSyncTargets.Length > 0)
            {
                foreach (var g in _colorSyncTargets)
                {
                    g.CrossFadeAlpha(alpha, duration, ignoreTimeScale);
                }
            }
            // Before Start, or with child syncing off, this list is null and only the listed
            // targets are faded.
            if (_childrenGraphic != null && _childrenGraphic.Length > 0)
            {
                foreach (var c in _childrenGraphic)
                {
                    c.CrossFadeAlpha(alpha, duration, ignoreTimeScale);
                }
            }
        }

        public override void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            base.CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha);
            if (_colorSyncTargets != null && _colorSyncTargets.Length > 0)
            {
                foreach (var g in _colorSyncTargets)
                {
                    g.CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha);
                }
            }
            if (_childrenGraphic != null && _childrenGraphic.Length > 0)
            {
                foreach (var c in _childrenGraphic)
                {
                    c.CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha);
                }
            }
        }

        /// <summary>
        /// The overload with useRGB forwards to the same overload on targets and children, so
        /// per-channel choices are kept.
        /// </summary>
        public override void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            base.CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, useRGB);
            if (_colorSyncTargets != null && _colorSyncTargets.Length > 0)
            {
                foreach (var g in _colorSyncTargets)
                {
                    g.CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, useRGB);
                }
            }
            if (_childrenGraphic != null && _childrenGraphic.Length > 0)
            {
                foreach (var c in _childrenGraphic)
                {
                    c.CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, useRGB);
                }
            }
        }
    }
}

/*
 * A label showing the rare-text image that rides 30 pixels above a mouse's main body chunk, tinted
 * with the mouse's own color. ShinyLanternMiceMain creates one for each rare mouse's graphics and
 * moves it between rooms. This class only tracks position and draws.
 */
using RWCustom;
using UnityEngine;

namespace ShinyLanternMice {
    internal class MouseText : CosmeticSprite {
        private MouseGraphics mouseGraphics;
        private int heightOffset = 30;

        public MouseText(MouseGraphics mouseGraphics) {
            this.mouseGraphics = mouseGraphics;
            pos = mouseGraphics.mouse.mainBodyChunk.pos + new Vector2(0, heightOffset);
            lastPos = pos;
            vel = mouseGraphics.mouse.mainBodyChunk.vel;
        }

        /// <summary>
        /// Pos and lastPos are both reset to the body position every update, so the drawn position
        /// never interpolates and the label sticks to the mouse.
        /// </summary>
        public override void Update(bool eu) {
            pos = mouseGraphics.mouse.mainBodyChunk.pos + new Vector2(0, heightOffset);
            lastPos = pos;
            vel = mouseGraphics.mouse.mainBodyChunk.vel;
            base.Update(eu);
        }

        /// <summary>
        /// The image must already be in the atlas. ShinyLanternMiceMain loads it in its OnModsInit
        /// hook.
        /// </summary>
        public override void InitiateSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam) {
            sLeaser.sprites = new FSprite[1];
            sLeaser.sprites[0] = new FSprite("sprites/RareText");
            AddToContainer(sLeaser, rCam, null);
        }

        public override void DrawSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos) {
            // Position
            sLeaser.sprites[0].x = Mathf.Lerp(lastPos.x, pos.x, timeStacker) - camPos.x;
            sLeaser.sprites[0].y = Mathf.Lerp(lastPos.y, pos.y, timeStacker) - camPos.y;

            // Color
            sLeaser.sprites[0].color = mouseGraphics.mouse.iVars.color.rgb;

            // Call Base Method
            base.DrawSprites(sLeaser, rCam, timeStacker, camPos);
        }

        // Adding to Containers
        public override void AddToContainer(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, FContainer newContainer) {
            if (newContainer == null) {
                newContainer = rCam.ReturnFContainer("Midground");
            }
            foreach (FSprite fsprite in sLeaser.sprites) {
                fsprite.RemoveFromContainer();
                newContainer.AddChild(fsprite);
            }
        }
    }
}

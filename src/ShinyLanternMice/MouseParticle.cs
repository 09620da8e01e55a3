/*
 * A short-lived sparkle. The constructor scatters its start point and picks a random lifetime.
 * Update makes it wander, float in water and count life down from 1 to 0. DrawSprites turns that
 * life value into size and color.
 */
using System;
using RWCustom;
using UnityEngine;

namespace ShinyLanternMice {
    internal class MouseParticle : CosmeticSprite {
        private float life, lastLife, lifeTime;
        private Color sparkleColor;

        public MouseParticle(Vector2 pos, Vector2 vel, Color sparkleColor) {
            this.sparkleColor = sparkleColor;
            this.pos = pos + new Vector2(UnityEngine.Random.Range(-15, 15), UnityEngine.Random.Range(-15, 15));
            lastPos = this.pos;
            this.vel = vel + new Vector2(UnityEngine.Random.Range(-1, 1), UnityEngine.Random.Range(-1, 1));
            life = 1f;
            // Each nested Range draws below the previous result, so most lifetimes sit near 10
            // updates and the largest possible is 206 (199, 198, 197, 196, plus 10).
            lifeTime = 10 + UnityEngine.Random.Range(0, UnityEngine.Random.Range(0, UnityEngine.Random.Range(0, UnityEngine.Random.Range(0, 200))));
        }

        public override void Update(bool eu) {
            // Velocity turns 20% toward a random unit direction each update, so the particle
            // jitters about. Slerp also blends lengths, so speed drifts toward 1.
            vel = Vector3.Slerp(vel, Custom.DegToVec(UnityEngine.Random.value * 360f), 0.2f);
            lastLife = life;
            // With lifeTime 10, life falls by 0.1 per update and reaches 0 on the tenth update.
            life -= 1f / lifeTime;
            if (life <= 0f) Destroy();
            if (room.GetTile(pos).Terrain == Room.Tile.TerrainType.Solid) lifeTime = Math.Min(1, lifeTime - 5);
            // Under water (MSC's PointSubmerged, otherwise the room's flat water level) the
            // particle is slowed and pushed up so it rises.
            if (ModManager.MSC ? room.PointSubmerged(pos) : pos.y < room.FloatWaterLevel(pos.x)) {
                vel *= 0.9f;
                vel.y += 4;
            }
            base.Update(eu);
        }

        public override void InitiateSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam) {
            sLeaser.sprites = new FSprite[1];
            sLeaser.sprites[0] = new FSprite("Pebble10");
            AddToContainer(sLeaser, rCam, null);
        }

        /// <summary>
        /// Size peaks mid-life: 0.625·(0+1)/2≈0.31 at life 1, 0.625·(1+0.5)/2≈0.47 at life 0.5, and
        /// 0 at life 0. Color stays the sparkle color while life ≥ 0.5, then fades toward white,
        /// half way at 0.25.
        /// </summary>
        public override void DrawSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos) {
            // Size
            float size = 0.625f * Mathf.Lerp(Mathf.Lerp(Mathf.Sin(Mathf.PI * lastLife), lastLife, 0.5f), Mathf.Lerp(Mathf.Sin(Mathf.PI * life), life, 0.5f), timeStacker);

            // Position
            sLeaser.sprites[0].x = Mathf.Lerp(lastPos.x, pos.x, timeStacker) - camPos.x;
            sLeaser.sprites[0].y = Mathf.Lerp(lastPos.y, pos.y, timeStacker) - camPos.y;

            // Color
            sLeaser.sprites[0].color = Color.Lerp(sparkleColor, Color.white, 1f - Mathf.Clamp(Mathf.Lerp(lastLife, life, timeStacker) * 2, 0, 1));

            // Size
            sLeaser.sprites[0].scaleX = size;
            sLeaser.sprites[0].scaleY = size;

            // Rotation
            sLeaser.sprites[0].rotation = 0;
            sLeaser.sprites[0].anchorY = 0.5f;

            // Call Base Method
            base.DrawSprites(sLeaser, rCam, timeStacker, camPos);
        }

        // Adding to Containers
        public override void AddToContainer(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, FContainer newContainer) {
            // Each sprite is removed from its old container first, so re-adding moves it instead
            // of duplicating it.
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

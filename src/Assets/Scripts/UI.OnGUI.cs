/*
 * Draws the game's immediate-mode interface each time Unity calls OnGUI, and picks exactly one
 * screen from a chain of flags. The in-play HUD shows when skillPause is false; otherwise the TAB
 * menu, the ESC menu, an enemy announcement or the game-over screen shows, in that order of
 * precedence. The HUD reads level, health and mana from PlayerPref.Instance and mana costs from
 * the spell singletons, then draws bars and four spell slots, greying out slots the player cannot
 * afford. The TAB menu writes state: its spell tab fills the parallel ChosenSpells and
 * spellButtonTexturesList lists that the HUD slots read back by index, and its rune tab toggles
 * paired perk flags on PlayerPref.Instance. Unity calls OnGUI several times per frame, once per
 * GUI event, so every rectangle is rebuilt from the current Screen size on each call, and
 * GUI.Button reports a click only during the input event that carries it.
 */
using UnityEngine;

public partial class UI : MonoBehaviour {
    /// <summary>
    /// Unity invokes this once per GUI event (layout, repaint, mouse and keyboard events), so any
    /// assignment made outside a click handler is repeated several times per frame. Within one
    /// invocation, later draw calls paint over earlier ones. That is why lock icons, no-mana
    /// textures, selection frames, tooltips and the custom cursor are each issued after the
    /// elements they must cover.
    /// </summary>
    void OnGUI() {
        // GUI.depth orders this script's GUI against other OnGUI scripts, and a lower value draws
        // on top. It is set at the start of every call, before any element is drawn.
        GUI.depth = 0;

        // The HUD backing panel is anchored 120 pixels above the bottom edge, so it stays in the
        // bottom-left corner at any resolution; on a 720-pixel-high screen it spans y 600 to 700,
        // and the spell slots below sit inside it.
        Rect healthBar = new Rect(0, Screen.height - 120, 320, 100);
        // The four spell slots share y = Screen.height - 105 and a 75x75 size, stepping 80 pixels
        // apart (one slot width plus a 5-pixel gap), which gives x = 0, 80, 160 and 240. Slot 1 is
        // the leftmost and maps to index 0 of ChosenSpells and spellButtonTexturesList.
        Rect spellButton1 = new Rect(0, Screen.height - 105, 75, 75);
        Rect spellButton2 = new Rect(75 + 5, Screen.height - 105, 75, 75);
        Rect spellButton3 = new Rect(75 * 2 + 10, Screen.height - 105, 75, 75);
        // 75 * 3 + 15 = 240, that is three slot widths plus three 5-pixel gaps, so slot 4 ends at
        // x 315, inside the 320-pixel panel.
        Rect spellButton4 = new Rect(75 * 3 + 15, Screen.height - 105, 75, 75);

        // Only one of these branches runs per call. The HUD is drawn only while skillPause is
        // false. The TAB, ESC, announcement and game-over screens are reached only when skillPause
        // is true, and their flags are tested in that order, so if TABmenu and ESCmenu are both
        // set, the TAB menu is the one drawn.
        if (!skillPause) {
            

            // Bars and stuff
            GUI.DrawTexture(healthBar, mainUI);
            // Lock icons cover slots the player's level has not opened. Level 1 locks all four
            // slots, level 2 leaves slot 1 open, level 3 leaves slots 1 and 2 open, and level 4
            // leaves slots 1 to 3 open. Any other value, including 5 and above, draws no locks.
            // The locks are drawn before the spell icons, so a spell placed in a locked slot
            // paints over its lock.
            if (PlayerPref.Instance.level == 1) {
                // The final true turns on alpha blending, so the lock's transparent pixels let the
                // panel behind show through.
                GUI.DrawTexture(spellButton1, lockPicture, ScaleMode.StretchToFill, true);
                GUI.DrawTexture(spellButton2, lockPicture, ScaleMode.StretchToFill, true);
                GUI.DrawTexture(spellButton3, lockPicture, ScaleMode.StretchToFill, true);
                GUI.DrawTexture(spellButton4, lockPicture, ScaleMode.StretchToFill, true);
            } else if (PlayerPref.Instance.level == 2) {
                GUI.DrawTexture(spellButton2, lockPicture, ScaleMode.StretchToFill, true);
                GUI.DrawTexture(spellButton3, lockPicture, ScaleMode.StretchToFill, true);
                GUI.DrawTexture(spellButton4, lockPicture, ScaleMode.StretchToFill, true);
            } else if (PlayerPref.Instance.level == 3) {
                GUI.DrawTexture(spellButton3, lockPicture, ScaleMode.StretchToFill, true);
                GUI.DrawTexture(spellButton4, lockPicture, ScaleMode.StretchToFill, true);
            } else if (PlayerPref.Instance.level == 4) {
                GUI.DrawTexture(spellButton4, lockPicture, ScaleMode.StretchToFill, true);
            }

            // Fills slots 1 to Count with textures from spellButtonTexturesList, in the same order
            // as ChosenSpells. The TAB menu appends to and removes from both lists in the same
            // click, so entry i of each list describes the same spell. A count of 0 draws no
            // icons, and so does a count above 4, because only the exact counts 1 to 4 are
            // matched.
            if (ChosenSpells.Count == 1) {
                // The button's click result is not read; the call only paints the style's
                // background under the spell texture that follows in the same rectangle.
                GUI.Button(spellButton1, string.Empty, style);
                // Index 0 is read from spellButtonTexturesList on the strength of
                // ChosenSpells.Count, which holds only while the two lists grow and shrink
                // together in the TAB menu's click handlers.
                GUI.DrawTexture(spellButton1, spellButtonTexturesList[0], ScaleMode.StretchToFill, true);
            } else if (ChosenSpells.Count == 2) {
                GUI.Button(spellButton1, string.Empty, style);
                GUI.DrawTexture(spellButton1, spellButtonTexturesList[0], ScaleMode.StretchToFill, true);
                GUI.Button(spellButton2, string.Empty, style);
                GUI.DrawTexture(spellButton2, spellButtonTexturesList[1], ScaleMode.StretchToFill, true);
            } else if (ChosenSpells.Count == 3) {
                GUI.Button(spellButton1, string.Empty, style);
                GUI.DrawTexture(spellButton1, spellButtonTexturesList[0], ScaleMode.StretchToFill, true);
                GUI.Button(spellButton2, string.Empty, style);
                GUI.DrawTexture(spellButton2, spellButtonTexturesList[1], ScaleMode.StretchToFill, true);
                GUI.Button(spellButton3, string.Empty, style);
                GUI.DrawTexture(spellButton3, spellButtonTexturesList[2], ScaleMode.StretchToFill, true);
            } else if (ChosenSpells.Count == 4) {
                GUI.Button(spellButton1, string.Empty, style);
                GUI.DrawTexture(spellButton1, spellButtonTexturesList[0], ScaleMode.StretchToFill, true);
                GUI.Button(spellButton2, string.Empty, style);
                GUI.DrawTexture(spellButton2, spellButtonTexturesList[1], ScaleMode.StretchToFill, true);
                GUI.Button(spellButton3, string.Empty, style);
                GUI.DrawTexture(spellButton3, spellButtonTexturesList[2], ScaleMode.StretchToFill, true);
                GUI.Button(spellButton4, string.Empty, style);
                GUI.DrawTexture(spellButton4, spellButtonTexturesList[3], ScaleMode.StretchToFill, true);
            }

            // A second pass runs after the normal icons, so it paints over them. Each filled slot
            // whose spell costs more than the current mana gets a button background and that
            // spell's no-mana texture. For example, if MeteorSpawn.Instance.manaCost is 30 and
            // curMana is 25, then 30 > 25 and the Meteor slot is greyed; at curMana 30 the test
            // fails and the normal icon stays. Slots are matched by name, so these literals must
            // equal the strings the TAB menu adds to ChosenSpells.
            if (ChosenSpells.Count == 1) {
                // The comparisons run in a fixed order and stop at the first match. A name that
                // matches none of the eight strings leaves its slot with the normal icon.
                if (ChosenSpells[0] == "Ignite") {
                    if (Ignite.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, igniteButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Firebreath\n(RMB)") {
                    // Firebreath reads no manaCost. Its slot greys out once curMana is at or below
                    // 1, so a curMana of 1 greys it and 2 does not.
                    if (PlayerPref.Instance.curMana <= 1) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, firebreathButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Meteor") {
                    // Meteor's cost is read live from the MeteorSpawn singleton on every call, so
                    // a change to manaCost elsewhere shows on the next repaint.
                    if (MeteorSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, meteorButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Sprint") {
                    if (Sprint.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, sprintButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Plasma") {
                    // The Plasma slot compares against plasmaballSpawn.Instance.manaCost, the
                    // singleton that holds Plasma's cost.
                    if (plasmaballSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, plasmaButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Tornado") {
                    // Tornado, Pillar and Meltdown below follow the same strict greater-than test,
                    // so a spell whose cost exactly equals curMana is shown as usable.
                    if (tornadoSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, tornadoButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Pillar") {
                    if (pillarSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, pillarButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Meltdown") {
                    // Meltdown's no-mana test depends only on mana. Its cooldown is shown
                    // separately by the countdown box at the end of the HUD branch.
                    if (meltdownSpell.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, meltdownButtonTextureNoMana);
                    }
                }

            } else if (ChosenSpells.Count == 2) {
                // Drawing the mana 'no mana' spells
                if (ChosenSpells[0] == "Ignite") {
                    // With two spells chosen, slot 1 runs the same chain as in the single-spell
                    // case; only the added block for slot 2 differs.
                    if (Ignite.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, igniteButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Firebreath\n(RMB)") {
                    if (PlayerPref.Instance.curMana <= 1) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, firebreathButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Meteor") {
                    if (MeteorSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, meteorButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Sprint") {
                    if (Sprint.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, sprintButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Plasma") {
                    if (plasmaballSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, plasmaButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Tornado") {
                    if (tornadoSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, tornadoButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Pillar") {
                    if (pillarSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, pillarButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Meltdown") {
                    if (meltdownSpell.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, meltdownButtonTextureNoMana);
                    }
                }

                // Slot 2 reads ChosenSpells[1] and paints into spellButton2. Index 1 exists
                // because this block runs only when Count is exactly 2.
                if (ChosenSpells[1] == "Ignite") {
                    if (Ignite.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, igniteButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Firebreath\n(RMB)") {
                    // As in slot 1, Firebreath in slot 2 uses the fixed threshold of 1 mana
                    // instead of a cost.
                    if (PlayerPref.Instance.curMana <= 1) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, firebreathButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Meteor") {
                    if (MeteorSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, meteorButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Sprint") {
                    if (Sprint.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, sprintButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Plasma") {
                    if (plasmaballSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, plasmaButtonTextureNoMana);
                    }

                } else if (ChosenSpells[1] == "Tornado") {
                    if (tornadoSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, tornadoButtonTextureNoMana);
                    }

                } else if (ChosenSpells[1] == "Pillar") {
                    if (pillarSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, pillarButtonTextureNoMana);
                    }

                } else if (ChosenSpells[1] == "Meltdown") {
                    if (meltdownSpell.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, meltdownButtonTextureNoMana);
                    }
                }
            } else if (ChosenSpells.Count == 3) {
                // Drawing the mana 'no mana' spells
                if (ChosenSpells[0] == "Ignite") {
                    if (Ignite.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, igniteButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Firebreath\n(RMB)") {
                    if (PlayerPref.Instance.curMana <= 1) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, firebreathButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Meteor") {
                    if (MeteorSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, meteorButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Sprint") {
                    if (Sprint.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, sprintButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Plasma") {
                    if (plasmaballSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, plasmaButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Tornado") {
                    if (tornadoSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, tornadoButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Pillar") {
                    if (pillarSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, pillarButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Meltdown") {
                    if (meltdownSpell.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, meltdownButtonTextureNoMana);
                    }
                }

                // With three spells, slots 1 and 2 repeat the two-spell checks and slot 3 follows.
                // Every index used is below Count, so no lookup goes out of range.
                if (ChosenSpells[1] == "Ignite") {
                    if (Ignite.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, igniteButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Firebreath\n(RMB)") {
                    if (PlayerPref.Instance.curMana <= 1) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, firebreathButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Meteor") {
                    if (MeteorSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, meteorButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Sprint") {
                    if (Sprint.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, sprintButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Plasma") {
                    if (plasmaballSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, plasmaButtonTextureNoMana);
                    }

                } else if (ChosenSpells[1] == "Tornado") {
                    if (tornadoSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, tornadoButtonTextureNoMana);
                    }

                } else if (ChosenSpells[1] == "Pillar") {
                    if (pillarSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, pillarButtonTextureNoMana);
                    }

                } else if (ChosenSpells[1] == "Meltdown") {
                    if (meltdownSpell.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, meltdownButtonTextureNoMana);
                    }
                }

                // Slot 3 reads ChosenSpells[2] and paints into spellButton3 at x 160.
                if (ChosenSpells[2] == "Ignite") {
                    if (Ignite.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, igniteButtonTextureNoMana);
                    }
                } else if (ChosenSpells[2] == "Firebreath\n(RMB)") {
                    // Firebreath in slot 3 again greys out at curMana 1 or below.
                    if (PlayerPref.Instance.curMana <= 1) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, firebreathButtonTextureNoMana);
                    }
                } else if (ChosenSpells[2] == "Meteor") {
                    if (MeteorSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, meteorButtonTextureNoMana);
                    }
                } else if (ChosenSpells[2] == "Sprint") {
                    if (Sprint.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, sprintButtonTextureNoMana);
                    }
                } else if (ChosenSpells[2] == "Plasma") {
                    if (plasmaballSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, plasmaButtonTextureNoMana);
                    }

                } else if (ChosenSpells[2] == "Tornado") {
                    if (tornadoSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, tornadoButtonTextureNoMana);
                    }

                } else if (ChosenSpells[2] == "Pillar") {
                    if (pillarSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, pillarButtonTextureNoMana);
                    }

                } else if (ChosenSpells[2] == "Meltdown") {
                    if (meltdownSpell.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, meltdownButtonTextureNoMana);
                    }
                }
            } else if (ChosenSpells.Count == 4) {
                // With four spells, the same per-slot chain repeats for indices 0 to 3. Each slot
                // is checked independently, so any mix of slots can be greyed in one call.
                if (ChosenSpells[0] == "Ignite") {
                    if (Ignite.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, igniteButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Firebreath\n(RMB)") {
                    if (PlayerPref.Instance.curMana <= 1) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, firebreathButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Meteor") {
                    if (MeteorSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, meteorButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Sprint") {
                    if (Sprint.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, sprintButtonTextureNoMana);
                    }
                } else if (ChosenSpells[0] == "Plasma") {
                    if (plasmaballSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, plasmaButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Tornado") {
                    if (tornadoSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, tornadoButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Pillar") {
                    if (pillarSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, pillarButtonTextureNoMana);
                    }

                } else if (ChosenSpells[0] == "Meltdown") {
                    if (meltdownSpell.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton1, string.Empty, style);
                        GUI.DrawTexture(spellButton1, meltdownButtonTextureNoMana);
                    }
                }

                // Slot 2 in the four-spell case, identical to the earlier slot-2 checks.
                if (ChosenSpells[1] == "Ignite") {
                    if (Ignite.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, igniteButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Firebreath\n(RMB)") {
                    if (PlayerPref.Instance.curMana <= 1) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, firebreathButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Meteor") {
                    if (MeteorSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, meteorButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Sprint") {
                    if (Sprint.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, sprintButtonTextureNoMana);
                    }
                } else if (ChosenSpells[1] == "Plasma") {
                    if (plasmaballSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, plasmaButtonTextureNoMana);
                    }

                } else if (ChosenSpells[1] == "Tornado") {
                    if (tornadoSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, tornadoButtonTextureNoMana);
                    }

                } else if (ChosenSpells[1] == "Pillar") {
                    if (pillarSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, pillarButtonTextureNoMana);
                    }

                } else if (ChosenSpells[1] == "Meltdown") {
                    if (meltdownSpell.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton2, string.Empty, style);
                        GUI.DrawTexture(spellButton2, meltdownButtonTextureNoMana);
                    }
                }

                // Slot 3 in the four-spell case.
                if (ChosenSpells[2] == "Ignite") {
                    if (Ignite.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, igniteButtonTextureNoMana);
                    }
                } else if (ChosenSpells[2] == "Firebreath\n(RMB)") {
                    if (PlayerPref.Instance.curMana <= 1) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, firebreathButtonTextureNoMana);
                    }
                } else if (ChosenSpells[2] == "Meteor") {
                    if (MeteorSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, meteorButtonTextureNoMana);
                    }
                } else if (ChosenSpells[2] == "Sprint") {
                    if (Sprint.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, sprintButtonTextureNoMana);
                    }
                } else if (ChosenSpells[2] == "Plasma") {
                    if (plasmaballSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, plasmaButtonTextureNoMana);
                    }

                } else if (ChosenSpells[2] == "Tornado") {
                    if (tornadoSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, tornadoButtonTextureNoMana);
                    }

                } else if (ChosenSpells[2] == "Pillar") {
                    if (pillarSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, pillarButtonTextureNoMana);
                    }

                } else if (ChosenSpells[2] == "Meltdown") {
                    if (meltdownSpell.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton3, string.Empty, style);
                        GUI.DrawTexture(spellButton3, meltdownButtonTextureNoMana);
                    }
                }

                // Slot 4 is checked only here, because it is filled only when four spells are
                // chosen; it reads ChosenSpells[3] and paints at x 240.
                if (ChosenSpells[3] == "Ignite") {
                    if (Ignite.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton4, string.Empty, style);
                        GUI.DrawTexture(spellButton4, igniteButtonTextureNoMana);
                    }
                } else if (ChosenSpells[3] == "Firebreath\n(RMB)") {
                    // Firebreath in slot 4 uses the same fixed threshold of 1 mana.
                    if (PlayerPref.Instance.curMana <= 1) {
                        GUI.Button(spellButton4, string.Empty, style);
                        GUI.DrawTexture(spellButton4, firebreathButtonTextureNoMana);
                    }
                } else if (ChosenSpells[3] == "Meteor") {
                    if (MeteorSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton4, string.Empty, style);
                        GUI.DrawTexture(spellButton4, meteorButtonTextureNoMana);
                    }
                } else if (ChosenSpells[3] == "Sprint") {
                    if (Sprint.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton4, string.Empty, style);
                        GUI.DrawTexture(spellButton4, sprintButtonTextureNoMana);
                    }
                } else if (ChosenSpells[3] == "Plasma") {
                    if (plasmaballSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton4, string.Empty, style);
                        GUI.DrawTexture(spellButton4, plasmaButtonTextureNoMana);
                    }

                } else if (ChosenSpells[3] == "Tornado") {
                    if (tornadoSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton4, string.Empty, style);
                        GUI.DrawTexture(spellButton4, tornadoButtonTextureNoMana);
                    }

                } else if (ChosenSpells[3] == "Pillar") {
                    if (pillarSpawn.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton4, string.Empty, style);
                        GUI.DrawTexture(spellButton4, pillarButtonTextureNoMana);
                    }

                } else if (ChosenSpells[3] == "Meltdown") {
                    if (meltdownSpell.Instance.manaCost > PlayerPref.Instance.curMana) {
                        GUI.Button(spellButton4, string.Empty, style);
                        GUI.DrawTexture(spellButton4, meltdownButtonTextureNoMana);
                    }
                }
            }

            // The XP bar is a clipping group whose width is XPBarLength. The texture inside is
            // wider than the screen (Screen.width + 10), so only its left XPBarLength pixels show,
            // and the visible fill grows with XPBarLength. The group starts 20 pixels above the
            // bottom and is 30 tall, so its lower 10 pixels fall off screen.
            Rect XPBar = new Rect(0, Screen.height - 20, XPBarLength, 30);
            // BeginGroup makes the following coordinates relative to the group's top-left corner
            // and clips anything drawn outside the group's rectangle.
            GUI.BeginGroup(XPBar);
            // Drawing at y = -10 shifts the 30-pixel texture up, so the group clips its top 10
            // rows and its lower 20 rows fill the visible strip.
            GUI.DrawTexture(new Rect(0, -10, Screen.width + 10, 30), xpBar);
            // EndGroup must pair with BeginGroup. An unmatched group would leave every later
            // element offset and clipped to the XP bar.
            GUI.EndGroup();

            // currenntly a circulus to see where the crosshair will be shown
            GUI.DrawTexture(new Rect((Screen.width - crosshair.width + 250) / 2, (Screen.height - crosshair.height + 250) / 2, 50, 50), crosshair);

            // Displaying the LEVEL
            Rect levelBox = new Rect(0, Screen.height - 210, 400, 30);
            // The level label sits in a 400x30 transparent box 210 pixels above the bottom, one
            // row above the health row at 180 and the mana row at 150.
            GUI.Box(levelBox, "Level " + PlayerPref.Instance.level, transparent);

            //HEALTH BAR!
            Rect healthbar = new Rect(0, Screen.height - 180, healthBarLength, 30);

            // Health fill works like the XP bar: the group is healthBarLength wide, and the
            // 320-pixel texture inside is clipped to that width. For example, a healthBarLength of
            // 160 shows the left half of the texture. Values of 320 or more show the whole
            // texture.
            GUI.BeginGroup(healthbar);
            // The texture is stretched to 320x30 regardless of its pixel size, so clipping, not
            // scaling, makes the bar look shorter.
            GUI.DrawTexture(new Rect(0, 0, 320, 30), hpBar, ScaleMode.StretchToFill);
            GUI.EndGroup();

            //Displaying the Health Boxes
            GUI.Box(new Rect(0, Screen.height - 180, 400, 30), Mathf.RoundToInt(PlayerPref.Instance.curHealth) + "", transparent);


            //MANA BAR & BOX
            Rect manabar = new Rect(0, Screen.height - 150, manaBarLength, 30);

            // Mana fill is clipped to manaBarLength out of 320 pixels, one 30-pixel row below the
            // health bar.
            GUI.BeginGroup(manabar);
            GUI.DrawTexture(new Rect(0, 0, 320, 30), manaBar, ScaleMode.StretchToFill);
            GUI.EndGroup();

            // curMana is shown rounded with Mathf.RoundToInt, which rounds halves to the even
            // integer: 12.5 shows 12 and 13.5 shows 14. Concatenating with an empty string turns
            // the int into text.
            GUI.Box(new Rect(0, Screen.height - 150, 400, 30), Mathf.RoundToInt(PlayerPref.Instance.curMana) + "", transparent);

            // GUI.color is static and carries over into later GUI calls and later OnGUI
            // invocations, so it is reset to white before the countdown box is drawn.
            GUI.color = Color.white;

            // While Meltdown is equipped but canUse is false, a centred 200-pixel box shows
            // secondsToUse rounded to whole seconds. At Screen.width 1280 the box spans x 540 to
            // 740, 60 pixels above the bottom.
            if (meltdownChosen && !meltdownSpell.Instance.canUse) {
                GUI.Box(new Rect(Screen.width / 2 - 100, Screen.height - 60, 200, 30), "Meltdown: " + (Mathf.RoundToInt(meltdownSpell.Instance.secondsToUse)), toolbarStyle);
            }
        } else if (TABmenu) {
            // The eight slice renderers are switched on each time the TAB menu is drawn. The rune
            // tab switches them off again later in the same call, and the ESC Resume button also
            // hides them, so their visibility follows the tab drawn last.
            slice1.renderer.enabled = true;
            slice2.renderer.enabled = true;
            slice3.renderer.enabled = true;
            slice4.renderer.enabled = true;
            slice5.renderer.enabled = true;
            slice6.renderer.enabled = true;
            slice7.renderer.enabled = true;
            slice8.renderer.enabled = true;

            // GUI.Toolbar returns the selected index, and passing toolbarInt back in keeps the
            // selection between calls. Index 0 draws spell selection, 1 the rune perks and 2 the
            // achievements; any other index draws no tab content. The bar is 500 pixels wide and
            // centred, so at Screen.width 1280 it starts at x 390.
            toolbarInt = GUI.Toolbar(new Rect(Screen.width / 2 - 250, 5, 500, 60), toolbarInt, toolbarStrings, toolbarStyle);
            // Spell-selection tab: eight spells placed over 3D anchors, each either selectable or
            // locked, followed by a hover pass for tooltips.
            if (toolbarInt == 0) {
                // While BlinkOn is true, each perk category whose flag is 1 draws the arrow at
                // perksSelectionButtonRect. All flags use the same rectangle, so several set flags
                // draw the same arrow on top of one another. Opening a category page in the rune
                // tab resets its flag to 0.
                if (headsUp.Instance.BlinkOn) {
                    if (headsUp.Instance.checkGeneralPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.perksSelectionButtonRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkFireboltPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.perksSelectionButtonRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkIgnitePerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.perksSelectionButtonRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkMeteorPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.perksSelectionButtonRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkSprintPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.perksSelectionButtonRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkFirebreathPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.perksSelectionButtonRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkPlasmaPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.perksSelectionButtonRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkTornadoPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.perksSelectionButtonRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkPillarPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.perksSelectionButtonRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkMeltdownPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.perksSelectionButtonRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }
                }

                // The full-screen toggle fills the bottom-left 64x64 corner. It is built the same
                // way in the rune tab, the ESC menu and the game-over screen.
                Rect fullScreenButton = new Rect(0, Screen.height - 64, 64, 64);
                // The button uses the transparent style, so what the player sees is the
                // fullscreenButton texture drawn just after it.
                if (GUI.Button(fullScreenButton, string.Empty, transparent)) {
                    // Entering full screen also sets the monitor's current resolution, and leaving
                    // it sets a 1024x768 window. Unity applies these screen changes when the
                    // current frame finishes, not at once.
                    if (Screen.fullScreen == false) {
                        Screen.fullScreen = true;
                        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                    } else {
                        // Leaving full screen sets both the flag and a windowed SetResolution
                        // call, so the window size is fixed at 1024x768 whatever it was before.
                        Screen.fullScreen = false;
                        Screen.SetResolution(1024, 768, false);
                    }
                }
                // The texture is drawn after the button, so it covers the transparent button face.
                GUI.DrawTexture(fullScreenButton, fullscreenButton, ScaleMode.StretchToFill);

                ////// MOUSE POSITIONS FOR SKILL SELECTION ////////

                //IGNITE
                Vector3 ignite_3D_Location = camera.WorldToScreenPoint(ignite_3D_Button_Location.position);
                // WorldToScreenPoint measures y from the bottom of the screen, while GUI
                // rectangles measure y from the top, so y is flipped. A point at screen y 500 on a
                // 720-pixel screen becomes GUI y 220. The depth component is dropped.
                Vector2 ignite_2D_Location = new Vector2(ignite_3D_Location.x, Screen.height - ignite_3D_Location.y);

                // The rectangle is sized first and then centred on the projected point, so the
                // button follows its 3D anchor as the camera moves. For example, width 100 centred
                // at x 400 spans x 350 to 450. The result goes into the igniteButton field, and
                // the hover checks further down read that same rectangle.
                igniteButton = new Rect(0, 0, igniteButtonWidth, igniteButtonHeight);
                igniteButton.center = ignite_2D_Location;
                

                // An unlocked spell toggles its selection on click. Adding needs both that Ignite
                // is not chosen and that canAddSkills is true; removing needs only that it is
                // chosen. Each toggle changes four things in step: the texture list, the chosen
                // flag, curChosenSkills and ChosenSpells, whose order decides which HUD slot the
                // spell occupies.
                if (!PlayerPref.Instance.igniteLocked) {
                    // The click body runs only in the event where GUI.Button returns true, so one
                    // click changes the lists once even though OnGUI runs several times per frame.
                    if (GUI.Button(igniteButton, string.Empty, style)) {
                        if (igniteChosen == false && canAddSkills) {
                            // Appending to the end of both lists puts the new spell in the next
                            // free HUD slot. Removing a spell shifts every later spell one slot to
                            // the left.
                            spellButtonTexturesList.Add(igniteButtonTexture);
                            igniteChosen = true;
                            curChosenSkills++;
                            ChosenSpells.Add("Ignite");
                        } else if (igniteChosen) {
                            // List.Remove deletes the first matching element and returns false
                            // without throwing when nothing matches, so the texture and name
                            // removed here are their first occurrences.
                            spellButtonTexturesList.Remove(igniteButtonTexture);
                            igniteChosen = false;
                            curChosenSkills--;
                            ChosenSpells.Remove("Ignite");
                        }
                    }
                    // The spell icon is painted after the button, so it covers the button's own
                    // background.
                    GUI.DrawTexture(igniteButton, igniteButtonTexture, ScaleMode.StretchToFill);
                    if (igniteChosen) {
                        // The selection frame is stretched 2 pixels wider and taller than the icon
                        // from the same corner, so it overhangs the icon by 2 pixels on the right
                        // and bottom, and it is drawn over the icon.
                        GUI.DrawTexture(new Rect(igniteButton.left, igniteButton.top, igniteButton.width + 2, igniteButton.height + 2), skillSelected, ScaleMode.StretchToFill);
                    }
                    
                } else {
                    // A locked spell still gets a button, drawn in the tooltip style, but a click
                    // on it changes nothing.
                    if (GUI.Button(igniteButton, string.Empty, tooltip)) {
                        //nothing
                    }
                    // The lock is half the button's size and offset by a quarter of each side,
                    // which centres it. For an 80x80 button at x 300, the lock spans x 320 to 360.
                    Rect igniteLock = new Rect(igniteButton.left + (igniteButton.width / 2 - igniteButton.width / 4), igniteButton.top + (igniteButton.height / 2 - igniteButton.height / 4), igniteButton.width / 2, igniteButton.height / 2);
                    GUI.DrawTexture(igniteLock, lockPicture);
                }

                //METEOR
                Vector3 meteor_3D_Location = camera.WorldToScreenPoint(meteor_3D_Button_Location.position);
                Vector2 meteor_2D_Location = new Vector2(meteor_3D_Location.x, Screen.height - meteor_3D_Location.y);

                meteorButton = new Rect(0, 0, meteorButtonWidth, meteorButtonHeight);
                meteorButton.center = meteor_2D_Location;

                // Meteor repeats the Ignite pattern with its own anchor, flag, texture and the
                // name "Meteor".
                if (!PlayerPref.Instance.meteorLocked) {
                    if (GUI.Button(meteorButton, string.Empty, style)) {
                        if (meteorChosen == false && canAddSkills) {
                            spellButtonTexturesList.Add(meteorButtonTexture);
                            meteorChosen = true;
                            curChosenSkills++;
                            ChosenSpells.Add("Meteor");
                        } else if (meteorChosen) {
                            spellButtonTexturesList.Remove(meteorButtonTexture);
                            meteorChosen = false;
                            curChosenSkills--;
                            ChosenSpells.Remove("Meteor");
                        }
                    }
                    // The icon and the selection frame follow the same drawing order as Ignite, so
                    // the frame appears above the icon.
                    GUI.DrawTexture(meteorButton, meteorButtonTexture, ScaleMode.StretchToFill);
                    if (meteorChosen) {
                        GUI.DrawTexture(new Rect(meteorButton.left, meteorButton.top, meteorButton.width + 2, meteorButton.height + 2), skillSelected, ScaleMode.StretchToFill);
                    }
                } else {
                    if (GUI.Button(meteorButton, string.Empty, tooltip)) {
                        //nothing
                    }
                    Rect meteorLock = new Rect(meteorButton.left + (meteorButton.width / 2 - meteorButton.width / 4), meteorButton.top + (meteorButton.height / 2 - meteorButton.height / 4), meteorButton.width / 2, meteorButton.height / 2);
                    GUI.DrawTexture(meteorLock, lockPicture);
                }

                //SPRINT
                Vector3 sprint_3D_Location = camera.WorldToScreenPoint(sprint_3D_Button_Location.position);
                Vector2 sprint_2D_Location = new Vector2(sprint_3D_Location.x, Screen.height - sprint_3D_Location.y);

                sprintButton = new Rect(0, 0, sprintButtonWidth, sprintButtonHeight);
                sprintButton.center = sprint_2D_Location;

                // Sprint repeats the same add and remove steps under the name "Sprint".
                if (!PlayerPref.Instance.sprintLocked) {
                    if (GUI.Button(sprintButton, string.Empty, style)) {
                        if (sprintChosen == false && canAddSkills) {
                            spellButtonTexturesList.Add(sprintButtonTexture);
                            sprintChosen = true;
                            curChosenSkills++;
                            ChosenSpells.Add("Sprint");
                        } else if (sprintChosen) {
                            spellButtonTexturesList.Remove(sprintButtonTexture);
                            sprintChosen = false;
                            curChosenSkills--;
                            ChosenSpells.Remove("Sprint");
                        }
                    }
                    GUI.DrawTexture(sprintButton, sprintButtonTexture, ScaleMode.StretchToFill);
                    if (sprintChosen) {
                        GUI.DrawTexture(new Rect(sprintButton.left, sprintButton.top, sprintButton.width + 2, sprintButton.height + 2), skillSelected, ScaleMode.StretchToFill);
                    }
                } else {
                    if (GUI.Button(sprintButton, string.Empty, tooltip)) {
                        //nothing
                    }
                    Rect sprintLock = new Rect(sprintButton.left + (sprintButton.width / 2 - sprintButton.width / 4), sprintButton.top + (sprintButton.height / 2 - sprintButton.height / 4), sprintButton.width / 2, sprintButton.height / 2);
                    GUI.DrawTexture(sprintLock, lockPicture);
                }

                //FIREBREATH
                Vector3 firebreath_3D_Location = camera.WorldToScreenPoint(firebreath_3D_Button_Location.position);
                Vector2 firebreath_2D_Location = new Vector2(firebreath_3D_Location.x, Screen.height - firebreath_3D_Location.y);

                firebreathButton = new Rect(0, 0, firebreathButtonWidth, firebreathButtonHeight);
                firebreathButton.center = firebreath_2D_Location;

                // Firebreath's name in ChosenSpells includes the "\n(RMB)" suffix that the HUD's
                // no-mana pass matches.
                if (!PlayerPref.Instance.firebreathLocked) {
                    if (GUI.Button(firebreathButton, string.Empty, style)) {
                        if (firebreathChosen == false && canAddSkills) {
                            spellButtonTexturesList.Add(firebreathButtonTexture);
                            // Firebreath also keeps ChosenSpellsNoMana up to date, adding or
                            // removing its no-mana texture alongside the other lists.
                            ChosenSpellsNoMana.Add(firebreathButtonTextureNoMana);
                            firebreathChosen = true;
                            curChosenSkills++;
                            ChosenSpells.Add("Firebreath\n(RMB)");
                        } else if (firebreathChosen) {
                            spellButtonTexturesList.Remove(firebreathButtonTexture);
                            ChosenSpellsNoMana.Remove(firebreathButtonTextureNoMana);
                            firebreathChosen = false;
                            curChosenSkills--;
                            ChosenSpells.Remove("Firebreath\n(RMB)");
                        }
                    }
                    GUI.DrawTexture(firebreathButton, firebreathButtonTexture, ScaleMode.StretchToFill);
                    if (firebreathChosen) {
                        GUI.DrawTexture(new Rect(firebreathButton.left, firebreathButton.top, firebreathButton.width + 2, firebreathButton.height + 2), skillSelected, ScaleMode.StretchToFill);
                    }
                } else {
                    if (GUI.Button(firebreathButton, string.Empty, tooltip)) {
                        //nothing
                    }
                    Rect firebreathLock = new Rect(firebreathButton.left + (firebreathButton.width / 2 - firebreathButton.width / 4), firebreathButton.top + (firebreathButton.height / 2 - firebreathButton.height / 4), firebreathButton.width / 2, firebreathButton.height / 2);
                    GUI.DrawTexture(firebreathLock, lockPicture);
                }

                //PLASMA
                Vector3 plasma_3D_Location = camera.WorldToScreenPoint(plasma_3D_Button_Location.position);
                Vector2 plasma_2D_Location = new Vector2(plasma_3D_Location.x, Screen.height - plasma_3D_Location.y);

                plasmaButton = new Rect(0, 0, plasmaButtonWidth, plasmaButtonHeight);
                plasmaButton.center = plasma_2D_Location;

                if (!PlayerPref.Instance.plasmaLocked) {
                    if (GUI.Button(plasmaButton, string.Empty, style)) {
                        // The Plasma entry records its selection in blinkChosen, and the name
                        // added to ChosenSpells is "Plasma", the string the HUD's no-mana pass
                        // matches.
                        if (blinkChosen == false && canAddSkills) {
                            spellButtonTexturesList.Add(plasmaButtonTexture);
                            blinkChosen = true;
                            curChosenSkills++;
                            ChosenSpells.Add("Plasma");
                        } else if (blinkChosen) {
                            spellButtonTexturesList.Remove(plasmaButtonTexture);
                            blinkChosen = false;
                            curChosenSkills--;
                            ChosenSpells.Remove("Plasma");
                        }
                    }
                    GUI.DrawTexture(plasmaButton, plasmaButtonTexture, ScaleMode.StretchToFill);
                    if (blinkChosen) {
                        GUI.DrawTexture(new Rect(plasmaButton.left, plasmaButton.top, plasmaButton.width + 2, plasmaButton.height + 2), skillSelected, ScaleMode.StretchToFill);
                    }
                } else {
                    if (GUI.Button(plasmaButton, string.Empty, tooltip)) {
                        //nothing
                    }
                    Rect plasmaLock = new Rect(plasmaButton.left + (plasmaButton.width / 2 - plasmaButton.width / 4), plasmaButton.top + (plasmaButton.height / 2 - plasmaButton.height / 4), plasmaButton.width / 2, plasmaButton.height / 2);
                    GUI.DrawTexture(plasmaLock, lockPicture);
                }

                //TORNADO
                Vector3 tornado_3D_Location = camera.WorldToScreenPoint(tornado_3D_Button_Location.position);
                Vector2 tornado_2D_Location = new Vector2(tornado_3D_Location.x, Screen.height - tornado_3D_Location.y);

                tornadoButton = new Rect(0, 0, tornadoButtonWidth, tornadoButtonHeight);
                tornadoButton.center = tornado_2D_Location;

                if (!PlayerPref.Instance.tornadoLocked) {
                    // Tornado, Pillar and Meltdown draw their buttons with currentStyle rather
                    // than style; their selection logic is otherwise the same.
                    if (GUI.Button(tornadoButton, string.Empty, currentStyle)) {
                        if (tornadoChosen == false && canAddSkills) {
                            spellButtonTexturesList.Add(tornadoButtonTexture);
                            tornadoChosen = true;
                            curChosenSkills++;
                            ChosenSpells.Add("Tornado");
                        } else if (tornadoChosen) {
                            spellButtonTexturesList.Remove(tornadoButtonTexture);
                            tornadoChosen = false;
                            curChosenSkills--;
                            ChosenSpells.Remove("Tornado");
                        }
                    }
                    GUI.DrawTexture(tornadoButton, tornadoButtonTexture, ScaleMode.StretchToFill);
                    if (tornadoChosen) {
                        GUI.DrawTexture(new Rect(tornadoButton.left, tornadoButton.top, tornadoButton.width + 2, tornadoButton.height + 2), skillSelected, ScaleMode.StretchToFill);
                    }
                } else {
                    if (GUI.Button(tornadoButton, string.Empty, tooltip)) {
                        //nothing
                    }
                    Rect tornadoLock = new Rect(tornadoButton.left + (tornadoButton.width / 2 - tornadoButton.width / 4), tornadoButton.top + (tornadoButton.height / 2 - tornadoButton.height / 4), tornadoButton.width / 2, tornadoButton.height / 2);
                    GUI.DrawTexture(tornadoLock, lockPicture);
                }

                //PILLAR
                Vector3 pillar_3D_Location = camera.WorldToScreenPoint(pillar_3D_Button_Location.position);
                Vector2 pillar_2D_Location = new Vector2(pillar_3D_Location.x, Screen.height - pillar_3D_Location.y);

                pillarButton = new Rect(0, 0, pillarButtonWidth, pillarButtonHeight);
                pillarButton.center = pillar_2D_Location;

                if (!PlayerPref.Instance.pillarLocked) {
                    // Pillar repeats the Tornado pattern under the name "Pillar".
                    if (GUI.Button(pillarButton, string.Empty, currentStyle)) {
                        if (pillarChosen == false && canAddSkills) {
                            spellButtonTexturesList.Add(pillarButtonTexture);
                            pillarChosen = true;
                            curChosenSkills++;
                            ChosenSpells.Add("Pillar");
                        } else if (pillarChosen) {
                            spellButtonTexturesList.Remove(pillarButtonTexture);
                            pillarChosen = false;
                            curChosenSkills--;
                            ChosenSpells.Remove("Pillar");
                        }
                    }
                    GUI.DrawTexture(pillarButton, pillarButtonTexture, ScaleMode.StretchToFill);
                    if (pillarChosen) {
                        GUI.DrawTexture(new Rect(pillarButton.left, pillarButton.top, pillarButton.width + 2, pillarButton.height + 2), skillSelected, ScaleMode.StretchToFill);
                    }
                } else {
                    if (GUI.Button(pillarButton, string.Empty, tooltip)) {
                        //nothing
                    }
                    Rect pillarLock = new Rect(pillarButton.left + (pillarButton.width / 2 - pillarButton.width / 4), pillarButton.top + (pillarButton.height / 2 - pillarButton.height / 4), pillarButton.width / 2, pillarButton.height / 2);
                    GUI.DrawTexture(pillarLock, lockPicture);
                }

                //MELTDOWN
                Vector3 meltdown_3D_Location = camera.WorldToScreenPoint(meltdown_3D_Button_Location.position);
                Vector2 meltdown_2D_Location = new Vector2(meltdown_3D_Location.x, Screen.height - meltdown_3D_Location.y);

                meltdownButton = new Rect(0, 0, meltdownButtonWidth, meltdownButtonHeight);
                meltdownButton.center = meltdown_2D_Location;

                if (!PlayerPref.Instance.meltdownLocked) {
                    // Meltdown can be added under the same conditions as the other spells, but its
                    // removal branch has an extra condition.
                    if (GUI.Button(meltdownButton, string.Empty, currentStyle)) {
                        if (meltdownChosen == false && canAddSkills) {
                            spellButtonTexturesList.Add(meltdownButtonTexture);
                            meltdownChosen = true;
                            curChosenSkills++;
                            ChosenSpells.Add("Meltdown");
                        } else if (meltdownChosen && meltdownSpell.Instance.canUse) {
                            spellButtonTexturesList.Remove(meltdownButtonTexture);
                            meltdownChosen = false;
                            curChosenSkills--;
                            ChosenSpells.Remove("Meltdown");
                        }
                    }
                    GUI.DrawTexture(meltdownButton, meltdownButtonTexture, ScaleMode.StretchToFill);
                    if (meltdownChosen) {
                        GUI.DrawTexture(new Rect(meltdownButton.left, meltdownButton.top, meltdownButton.width + 2, meltdownButton.height + 2), skillSelected, ScaleMode.StretchToFill);
                    }
                } else {
                    if (GUI.Button(meltdownButton, string.Empty, tooltip)) {
                        //nothing
                    }
                    Rect meltdownLock = new Rect(meltdownButton.left + (meltdownButton.width / 2 - meltdownButton.width / 4), meltdownButton.top + (meltdownButton.height / 2 - meltdownButton.height / 4), meltdownButton.width / 2, meltdownButton.height / 2);
                    GUI.DrawTexture(meltdownLock, lockPicture);
                }

                // This hover pass runs after every button is built, so its tooltip boxes paint
                // above all icons. For each spell, hovering sets its pizza slice's
                // mouseAbovePizzaSlice and not hovering clears it, so one of the two assignments
                // runs for every slice on each call. Event.current.mousePosition is in GUI
                // coordinates with y measured from the top, matching the button rectangles.
                if (!PlayerPref.Instance.igniteLocked) {
                    if (igniteButton.Contains(Event.current.mousePosition)) {
                        // Hovering an unlocked spell clears checkIgnite, which stops the rune tab
                        // from drawing the arrow at spellsSelectionButtonRect for this spell.
                        headsUp.Instance.checkIgnite = 0;
                        ignitePizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        // The tooltip is offset 10 pixels right and down from PerkMousePosition.
                        // Its text comes from UpdateTooltips, given the spell name and the
                        // player's current level in that spell.
                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("ignite", PlayerPref.Instance.igniteLevel), tooltip);
                    } else {
                        ignitePizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                } else {
                    // Locked spells still light their pizza slice on hover but show a fixed unlock
                    // message in place of UpdateTooltips.
                    if (igniteButton.Contains(Event.current.mousePosition)) {
                        ignitePizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        // The locked message is a fixed string, and checkIgnite is left unchanged
                        // while the spell is locked.
                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 70), "IGNITE" + "\nUnlocks at level 2", tooltip);
                    } else {
                        ignitePizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                }

                if (!PlayerPref.Instance.meteorLocked) {
                    if (meteorButton.Contains(Event.current.mousePosition)) {
                        headsUp.Instance.checkMeteor = 0;
                        meteorPizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("meteor", PlayerPref.Instance.meteorLevel), tooltip);
                    } else {
                        meteorPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                } else {
                    if (meteorButton.Contains(Event.current.mousePosition)) {
                        meteorPizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 70), "METEOR" + "\nUnlocks at level 3", tooltip);
                    } else {
                        meteorPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                }

                if (!PlayerPref.Instance.sprintLocked) {
                    if (sprintButton.Contains(Event.current.mousePosition)) {
                        headsUp.Instance.checkSprint = 0;
                        sprintPizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("sprint", PlayerPref.Instance.sprintLevel), tooltip);
                    } else {
                        sprintPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                } else {
                    if (sprintButton.Contains(Event.current.mousePosition)) {
                        sprintPizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        // The Sprint, Firebreath, Pillar and Meltdown locked tooltips are placed
                        // 140 pixels below the cursor, where the others use 10.
                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 140, 200, 70), "SPRINT" + "\nUnlocks at level 4", tooltip);
                    } else {
                        sprintPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                }

                if (!PlayerPref.Instance.firebreathLocked) {
                    if (firebreathButton.Contains(Event.current.mousePosition)) {
                        headsUp.Instance.checkFirebreath = 0;
                        firebreathPizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        // Tooltip heights differ per spell (200 to 300 pixels on this tab) and are
                        // fixed numbers, not measured from the text.
                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("firebreath", PlayerPref.Instance.firebreathLevel), tooltip);
                    } else {
                        firebreathPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                } else {
                    if (firebreathButton.Contains(Event.current.mousePosition)) {
                        firebreathPizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 140, 200, 70), "FIREBREATH" + "\nUnlocks at level 5", tooltip);
                    } else {
                        firebreathPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                }

                if (!PlayerPref.Instance.plasmaLocked) {
                    if (plasmaButton.Contains(Event.current.mousePosition)) {
                        headsUp.Instance.checkPlasma = 0;
                        plasmaPizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        // Plasma's unlocked tooltip is the tallest on this tab at 300 pixels.
                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 300), UpdateTooltips("plasma", PlayerPref.Instance.plasmaLevel), tooltip);
                    } else {
                        plasmaPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                } else {
                    if (plasmaButton.Contains(Event.current.mousePosition)) {
                        plasmaPizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 70), "PLASMA" + "\nUnlocks at level 6", tooltip);
                    } else {
                        plasmaPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                }

                if (!PlayerPref.Instance.tornadoLocked) {
                    if (tornadoButton.Contains(Event.current.mousePosition)) {
                        headsUp.Instance.checkTornado = 0;
                        tornadoPizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 220), UpdateTooltips("tornado", PlayerPref.Instance.tornadoLevel), tooltip);
                    } else {
                        tornadoPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                } else {
                    if (tornadoButton.Contains(Event.current.mousePosition)) {
                        tornadoPizzaSlice.Instance.mouseAbovePizzaSlice = true;


                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 70), "TORNADO" + "\nUnlocks at level 7", tooltip);
                    } else {
                        tornadoPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                }

                if (!PlayerPref.Instance.pillarLocked) {
                    if (pillarButton.Contains(Event.current.mousePosition)) {
                        headsUp.Instance.checkPillar = 0;
                        pillarPizzaSlice.Instance.mouseAbovePizzaSlice = true;

                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("pillar", PlayerPref.Instance.pillarLevel), tooltip);
                    } else {
                        pillarPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                } else {
                    if (pillarButton.Contains(Event.current.mousePosition)) {
                        pillarPizzaSlice.Instance.mouseAbovePizzaSlice = true;

                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 140, 200, 70), "PILLAR" + "\nUnlocks at level 8", tooltip);
                    } else {
                        pillarPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                }

                if (!PlayerPref.Instance.meltdownLocked) {
                    if (meltdownButton.Contains(Event.current.mousePosition)) {
                        // As with every unlocked spell, hovering Meltdown clears its headsUp flag,
                        // checkMeltdown.
                        headsUp.Instance.checkMeltdown = 0;
                        meltdownPizzaSlice.Instance.mouseAbovePizzaSlice = true;

                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("meltdown", PlayerPref.Instance.meltdownLevel), tooltip);
                    } else {
                        meltdownPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                } else {
                    if (meltdownButton.Contains(Event.current.mousePosition)) {
                        meltdownPizzaSlice.Instance.mouseAbovePizzaSlice = true;

                        GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 140, 200, 70), "MELTDOWN" + "\nUnlocks at level 9", tooltip);
                    } else {
                        meltdownPizzaSlice.Instance.mouseAbovePizzaSlice = false;
                    }
                }


            } else if (toolbarInt == 1) {
                // Opening the rune tab hides the eight slice renderers that the start of the TAB
                // branch enabled in this same call.
                slice1.renderer.enabled = false;
                slice2.renderer.enabled = false;
                slice3.renderer.enabled = false;
                slice4.renderer.enabled = false;
                slice5.renderer.enabled = false;
                slice6.renderer.enabled = false;
                slice7.renderer.enabled = false;
                slice8.renderer.enabled = false;
                // Every rune page requires level 10; below that, a lock panel and a message
                // replace the whole tab content.
                if (PlayerPref.Instance.level >= 10) {
                    // The panels are drawn at half their textures' pixel size. Example at 1280x720
                    // with a 400x300 basic texture: basicRect = (128, 410, 200, 150), sitting
                    // Screen.width / 10 from the left and 50 pixels below the vertical middle.
                    // Screen sizes and texture widths are ints here, so each division truncates.
                    Rect basicRect = new Rect(Screen.width / 10, Screen.height / 2 + 50, basic.width / 2, basic.height / 2);
                    // advancedRect mirrors basicRect, with its right edge Screen.width / 10 from
                    // the right edge of the screen.
                    Rect advancedRect = new Rect(Screen.width - advanced.width / 2 - Screen.width / 10, Screen.height / 2 + 50, advanced.width / 2, advanced.height / 2);
                    // Rune squares are Screen.width / 10 on a side. Rune 1 is centred horizontally
                    // on the basic panel, and its top is Screen.height / 2 + 50 minus one rune
                    // size, so its bottom edge lands on the panel's top. At 1280x720 with the
                    // example panel: x 164, y 282, size 128, ending at y 410.
                    Rect basicRune1Rect = new Rect(Screen.width / 10 + basicRect.width / 2 - Screen.width / 20, Screen.height / 2 - Screen.width / 10 + 50, Screen.width / 10, Screen.width / 10);
                    // Rune 2 starts at the basic panel's bottom edge, so runes 1 and 2 frame the
                    // panel from above and below: y 560 in the example.
                    Rect basicRune2Rect = new Rect(Screen.width / 10 + basicRect.width / 2 - Screen.width / 20, Screen.height / 2 + basicRect.height + 50, Screen.width / 10, Screen.width / 10);
                    // Advanced runes follow the same rule against advancedRect. The left edge is
                    // the screen width minus half the panel, minus the panel's Screen.width / 10
                    // margin, minus half a rune, which centres the rune on the panel.
                    Rect advancedRune1Rect = new Rect(Screen.width - advancedRect.width / 2 - Screen.width / 20 - Screen.width / 10, Screen.height / 2 - Screen.width / 10 + 50, Screen.width / 10, Screen.width / 10);
                    Rect advancedRune2Rect = new Rect(Screen.width - advancedRect.width / 2 - Screen.width / 20 - Screen.width / 10, Screen.height / 2 + advancedRect.height + 50, Screen.width / 10, Screen.width / 10);

                    // Panels are drawn before any rune, so the runes paint on top where they meet.
                    GUI.DrawTexture(basicRect, basic);
                    GUI.DrawTexture(advancedRect, advanced);

                    // A five-column selection grid sits in the 100-pixel band under the toolbar.
                    // PerkbarInt is fed back in to keep the selected page, and the values 0 to 9
                    // select the branches below.
                    PerkbarInt = GUI.SelectionGrid(new Rect(0, 70, Screen.width, 100), PerkbarInt, perkbarStrings, 5, toolbarStyle);
                    // Page 0 holds the general runes, the only ones that act on Player at once
                    // instead of only setting flags.
                    if (PerkbarInt == 0) {
                        // Opening a page clears that category's headsUp flag, which stops the
                        // blinking arrow for this category on both tabs.
                        headsUp.Instance.checkGeneralPerks = 0;
                        // Every page uses the same four positions: runes 1 and 2 above and below
                        // the basic panel, runes 3 and 4 above and below the advanced panel.
                        Rect general_rune1Rect = basicRune1Rect;
                        Rect general_rune2Rect = basicRune2Rect;
                        Rect general_rune3Rect = advancedRune1Rect;
                        Rect general_rune4Rect = advancedRune2Rect;

                        if (PlayerPref.Instance.level >= 10) {
                            // Rune 1 on the general page equips the sword.
                            if (GUI.Button(general_rune1Rect, string.Empty, style)) {
                                // Both lookups run only on the click and need active scene objects
                                // named exactly "hammer" and "Broadsword". GameObject.Find returns
                                // null when no active object has that name, and reading .transform
                                // from null throws.
                                Transform hammer = GameObject.Find("hammer").transform;
                                Transform sword = GameObject.Find("Broadsword").transform;
                                // Perks come in exclusive pairs: turning A on forces B to 0, and
                                // the hammer is hidden and deactivated before the sword is shown.
                                // Turning A off only hides and deactivates the sword, which leaves
                                // neither weapon active.
                                if (PlayerPref.Instance.generalPerkA == 0) {
                                    hammer.renderer.enabled = false;
                                    Player.Instance.DeactivateHammer();
                                    sword.renderer.enabled = true;
                                    PlayerPref.Instance.generalPerkA = 1;
                                    PlayerPref.Instance.generalPerkB = 0;
                                } else {
                                    // This branch leaves generalPerkB untouched, so both general
                                    // weapon flags end up 0.
                                    sword.renderer.enabled = false;
                                    Player.Instance.DeactivateSword();
                                    PlayerPref.Instance.generalPerkA = 0;
                                }
                            }
                            // While the mouse is over the rune, the hover variant (rune1b)
                            // replaces the normal texture. Either way the texture covers the
                            // button face drawn just before it.
                            if (general_rune1Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(general_rune1Rect, rune1b);
                            } else GUI.DrawTexture(general_rune1Rect, rune1);
                            // A selected perk gets the same 2-pixel-larger frame used for chosen
                            // spells.
                            if (PlayerPref.Instance.generalPerkA == 1) {
                                GUI.DrawTexture(new Rect(general_rune1Rect.left, general_rune1Rect.top, general_rune1Rect.width + 2, general_rune1Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }


                            // Rune 2 mirrors rune 1: it swaps the sword for the hammer and forces
                            // generalPerkA to 0.
                            if (GUI.Button(general_rune2Rect, string.Empty, style)) {
                                Transform sword = GameObject.Find("Broadsword").transform;
                                Transform hammer = GameObject.Find("hammer").transform;
                                // The test on generalPerkB decides whether this click equips or
                                // removes the hammer.
                                if (PlayerPref.Instance.generalPerkB == 0) {
                                    sword.renderer.enabled = false;
                                    Player.Instance.DeactivateSword();
                                    hammer.renderer.enabled = true;
                                    PlayerPref.Instance.generalPerkB = 1;
                                    PlayerPref.Instance.generalPerkA = 0;
                                } else {
                                    hammer.renderer.enabled = false;
                                    Player.Instance.DeactivateHammer();
                                    PlayerPref.Instance.generalPerkB = 0;
                                }
                            }
                            if (general_rune2Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(general_rune2Rect, rune2b);
                            } else GUI.DrawTexture(general_rune2Rect, rune2);
                            if (PlayerPref.Instance.generalPerkB == 1) {
                                GUI.DrawTexture(new Rect(general_rune2Rect.left, general_rune2Rect.top, general_rune2Rect.width + 2, general_rune2Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(general_rune1Rect.left, general_rune1Rect.top, general_rune1Rect.width + 2, general_rune1Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(general_rune2Rect.left, general_rune2Rect.top, general_rune2Rect.width + 2, general_rune2Rect.height + 2), lockPicture, tooltip);
                        }

                        // The advanced general runes need level 20. C and D form an exclusive
                        // pair, like A and B.
                        if (PlayerPref.Instance.level >= 20) {
                            if (GUI.Button(general_rune3Rect, string.Empty, style)) {
                                // Turning C on hides heavy armour and applies the light-armour
                                // speed. Turning it off hides light armour and restores normal
                                // speed.
                                if (PlayerPref.Instance.generalPerkC == 0) {
                                    PlayerPref.Instance.generalPerkC = 1;
                                    PlayerPref.Instance.generalPerkD = 0;
                                    Player.Instance.hideHeavyArmor();
                                    Player.Instance.setLightArmorSpeed();
                                } else {
                                    // Turning C off leaves generalPerkD as it was, so neither
                                    // armour flag may be set afterwards.
                                    PlayerPref.Instance.generalPerkC = 0;
                                    Player.Instance.hideLightArmor();
                                    Player.Instance.setNormalMoveSpeed();
                                }
                            }
                            if (general_rune3Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(general_rune3Rect, rune3b);
                            } else GUI.DrawTexture(general_rune3Rect, rune3);
                            if (PlayerPref.Instance.generalPerkC == 1) {
                                GUI.DrawTexture(new Rect(general_rune3Rect.left, general_rune3Rect.top, general_rune3Rect.width + 2, general_rune3Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }

                            if (GUI.Button(general_rune4Rect, string.Empty, style)) {
                                // Turning D on shows heavy armour, hides light armour and restores
                                // normal speed, which undoes the speed change C may have made.
                                if (PlayerPref.Instance.generalPerkD == 0) {
                                    PlayerPref.Instance.generalPerkD = 1;
                                    PlayerPref.Instance.generalPerkC = 0;
                                    Player.Instance.hideLightArmor();
                                    Player.Instance.showHeavyArmor();
                                    Player.Instance.setNormalMoveSpeed();
                                } else {
                                    // Turning D off only hides heavy armour; move speed stays at
                                    // normal, since turning D on had already set it.
                                    Player.Instance.hideHeavyArmor();
                                    PlayerPref.Instance.generalPerkD = 0;
                                }
                            }
                            if (general_rune4Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(general_rune4Rect, rune4b);
                            } else GUI.DrawTexture(general_rune4Rect, rune4);
                            if (PlayerPref.Instance.generalPerkD == 1) {
                                GUI.DrawTexture(new Rect(general_rune4Rect.left, general_rune4Rect.top, general_rune4Rect.width + 2, general_rune4Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(general_rune3Rect.left, general_rune3Rect.top, general_rune3Rect.width + 2, general_rune3Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(general_rune4Rect.left, general_rune4Rect.top, general_rune4Rect.width + 2, general_rune4Rect.height + 2), lockPicture, tooltip);
                        }


                        // Tooltips are checked after every rune is drawn, so they sit above the
                        // icons. Perk tooltips always pass 0 as the level argument to
                        // UpdateTooltips.
                        if (general_rune1Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("generalPerkA", 0), tooltip);
                        }
                        if (general_rune2Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("generalPerkB", 0), tooltip);
                        }
                        if (general_rune3Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("generalPerkC", 0), tooltip);
                        }
                        if (general_rune4Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("generalPerkD", 0), tooltip);
                        }
                    } else if (PerkbarInt == 1) {
                        // The Firebolt page clears checkFireboltPerks as soon as it is shown.
                        headsUp.Instance.checkFireboltPerks = 0;
                        Rect firebolt_rune1Rect = basicRune1Rect;
                        Rect firebolt_rune2Rect = basicRune2Rect;
                        Rect firebolt_rune3Rect = advancedRune1Rect;
                        Rect firebolt_rune4Rect = advancedRune2Rect;

                        // Basic runes unlock one level later per page, from 10 on the general page
                        // to 19 on Meltdown. The advanced thresholds follow their own list: 20,
                        // 21, 20, 21, 22, 23, 24, 25, 26 and 27, in page order.
                        if (PlayerPref.Instance.level >= 11) {
                            if (GUI.Button(firebolt_rune1Rect, string.Empty, style)) {
                                // Unlike the general page, the firebolt perks only set PlayerPref
                                // flags and make no call on Player. A click flips the clicked flag
                                // between 0 and 1 and, when turning it on, zeroes its partner.
                                if (PlayerPref.Instance.fireboltPerkA == 0) {
                                    PlayerPref.Instance.fireboltPerkA = 1;
                                    PlayerPref.Instance.fireboltPerkB = 0;
                                } else {
                                    PlayerPref.Instance.fireboltPerkA = 0;
                                }
                            }
                            if (firebolt_rune1Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(firebolt_rune1Rect, rune5b);
                            } else GUI.DrawTexture(firebolt_rune1Rect, rune5);
                            if (PlayerPref.Instance.fireboltPerkA == 1) {
                                GUI.DrawTexture(new Rect(firebolt_rune1Rect.left, firebolt_rune1Rect.top, firebolt_rune1Rect.width + 2, firebolt_rune1Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }


                            if (GUI.Button(firebolt_rune2Rect, string.Empty, style)) {
                                if (PlayerPref.Instance.fireboltPerkB == 0) {
                                    PlayerPref.Instance.fireboltPerkB = 1;
                                    PlayerPref.Instance.fireboltPerkA = 0;
                                } else {
                                    PlayerPref.Instance.fireboltPerkB = 0;
                                }
                            }
                            if (firebolt_rune2Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(firebolt_rune2Rect, rune6b);
                            } else GUI.DrawTexture(firebolt_rune2Rect, rune6);
                            if (PlayerPref.Instance.fireboltPerkB == 1) {
                                GUI.DrawTexture(new Rect(firebolt_rune2Rect.left, firebolt_rune2Rect.top, firebolt_rune2Rect.width + 2, firebolt_rune2Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            // Below level 11, both basic slots show a lock in a tooltip-style box.
                            // There is no button here, so these flags cannot change from this
                            // page.
                            GUI.Box(new Rect(firebolt_rune1Rect.left, firebolt_rune1Rect.top, firebolt_rune1Rect.width + 2, firebolt_rune1Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(firebolt_rune2Rect.left, firebolt_rune2Rect.top, firebolt_rune2Rect.width + 2, firebolt_rune2Rect.height + 2), lockPicture, tooltip);
                        }

                        // The advanced firebolt runes need level 21 and use rune7 and rune8 for
                        // their textures.
                        if (PlayerPref.Instance.level >= 21) {
                            if (GUI.Button(firebolt_rune3Rect, string.Empty, style)) {
                                if (PlayerPref.Instance.fireboltPerkC == 0) {
                                    PlayerPref.Instance.fireboltPerkC = 1;
                                    PlayerPref.Instance.fireboltPerkD = 0;
                                } else {
                                    PlayerPref.Instance.fireboltPerkC = 0;
                                }
                            }
                            if (firebolt_rune3Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(firebolt_rune3Rect, rune7b);
                            } else GUI.DrawTexture(firebolt_rune3Rect, rune7);
                            if (PlayerPref.Instance.fireboltPerkC == 1) {
                                GUI.DrawTexture(new Rect(firebolt_rune3Rect.left, firebolt_rune3Rect.top, firebolt_rune3Rect.width + 2, firebolt_rune3Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }

                            if (GUI.Button(firebolt_rune4Rect, string.Empty, style)) {
                                if (PlayerPref.Instance.fireboltPerkD == 0) {
                                    PlayerPref.Instance.fireboltPerkD = 1;
                                    PlayerPref.Instance.fireboltPerkC = 0;
                                } else {
                                    PlayerPref.Instance.fireboltPerkD = 0;
                                }
                            }
                            if (firebolt_rune4Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(firebolt_rune4Rect, rune8b);
                            } else GUI.DrawTexture(firebolt_rune4Rect, rune8);
                            if (PlayerPref.Instance.fireboltPerkD == 1) {
                                GUI.DrawTexture(new Rect(firebolt_rune4Rect.left, firebolt_rune4Rect.top, firebolt_rune4Rect.width + 2, firebolt_rune4Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(firebolt_rune3Rect.left, firebolt_rune3Rect.top, firebolt_rune3Rect.width + 2, firebolt_rune3Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(firebolt_rune4Rect.left, firebolt_rune4Rect.top, firebolt_rune4Rect.width + 2, firebolt_rune4Rect.height + 2), lockPicture, tooltip);
                        }

                        // The firebolt tooltips form an else-if chain, so at most one shows per
                        // call. The other pages test each rune on its own.
                        if (firebolt_rune1Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("fireboltPerkA", 0), tooltip);
                        } else if (firebolt_rune2Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("fireboltPerkB", 0), tooltip);
                        } else if (firebolt_rune3Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("fireboltPerkC", 0), tooltip);
                        } else if (firebolt_rune4Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("fireboltPerkD", 0), tooltip);
                        }

                    } else if (PerkbarInt == 2) {
                        headsUp.Instance.checkIgnitePerks = 0;
                        Rect ignite_rune1Rect = basicRune1Rect;
                        Rect ignite_rune2Rect = basicRune2Rect;
                        Rect ignite_rune3Rect = advancedRune1Rect;
                        Rect ignite_rune4Rect = advancedRune2Rect;

                        // The Ignite page's basic runes need level 12.
                        if (PlayerPref.Instance.level >= 12) {
                            // From this page on, each button carries a label made of the perk name
                            // and the flag's current value, for example "AOE stun\n1" once chosen.
                            // The rune texture is then drawn over the same rectangle.
                            if (GUI.Button(ignite_rune1Rect, "AOE stun\n" + PlayerPref.Instance.ignitePerkA, style)) {
                                if (PlayerPref.Instance.ignitePerkA == 0) {
                                    PlayerPref.Instance.ignitePerkA = 1;
                                    PlayerPref.Instance.ignitePerkB = 0;
                                } else {
                                    PlayerPref.Instance.ignitePerkA = 0;
                                }
                            }
                            if (ignite_rune1Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(ignite_rune1Rect, rune9b);
                            } else GUI.DrawTexture(ignite_rune1Rect, rune9);
                            if (PlayerPref.Instance.ignitePerkA == 1) {
                                GUI.DrawTexture(new Rect(ignite_rune1Rect.left, ignite_rune1Rect.top, ignite_rune1Rect.width + 2, ignite_rune1Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }


                            // Rune 2 pairs with rune 1: turning ignitePerkB on zeroes ignitePerkA.
                            if (GUI.Button(ignite_rune2Rect, "NOT IMPLEMENTED\n" + PlayerPref.Instance.ignitePerkB, style)) {
                                if (PlayerPref.Instance.ignitePerkB == 0) {
                                    PlayerPref.Instance.ignitePerkB = 1;
                                    PlayerPref.Instance.ignitePerkA = 0;
                                } else {
                                    PlayerPref.Instance.ignitePerkB = 0;
                                }
                            }
                            if (ignite_rune2Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(ignite_rune2Rect, rune10b);
                            } else GUI.DrawTexture(ignite_rune2Rect, rune10);
                            if (PlayerPref.Instance.ignitePerkB == 1) {
                                GUI.DrawTexture(new Rect(ignite_rune2Rect.left, ignite_rune2Rect.top, ignite_rune2Rect.width + 2, ignite_rune2Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(ignite_rune1Rect.left, ignite_rune1Rect.top, ignite_rune1Rect.width + 2, ignite_rune1Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(ignite_rune2Rect.left, ignite_rune2Rect.top, ignite_rune2Rect.width + 2, ignite_rune2Rect.height + 2), lockPicture, tooltip);
                        }

                        // The advanced Ignite runes open at level 20, the same level as the
                        // advanced general runes.
                        if (PlayerPref.Instance.level >= 20) {
                            if (GUI.Button(ignite_rune3Rect, "3x boom\n" + PlayerPref.Instance.ignitePerkC, style)) {
                                if (PlayerPref.Instance.ignitePerkC == 0) {
                                    PlayerPref.Instance.ignitePerkC = 1;
                                    PlayerPref.Instance.ignitePerkD = 0;
                                } else {
                                    PlayerPref.Instance.ignitePerkC = 0;
                                }
                            }
                            if (ignite_rune3Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(ignite_rune3Rect, rune11b);
                            } else GUI.DrawTexture(ignite_rune3Rect, rune11);
                            if (PlayerPref.Instance.ignitePerkC == 1) {
                                GUI.DrawTexture(new Rect(ignite_rune3Rect.left, ignite_rune3Rect.top, ignite_rune3Rect.width + 2, ignite_rune3Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }

                            if (GUI.Button(ignite_rune4Rect, "Static ignite\n" + PlayerPref.Instance.ignitePerkD, style)) {
                                if (PlayerPref.Instance.ignitePerkD == 0) {
                                    PlayerPref.Instance.ignitePerkD = 1;
                                    PlayerPref.Instance.ignitePerkC = 0;
                                } else {
                                    PlayerPref.Instance.ignitePerkD = 0;
                                }
                            }
                            if (ignite_rune4Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(ignite_rune4Rect, rune12b);
                            } else GUI.DrawTexture(ignite_rune4Rect, rune12);
                            if (PlayerPref.Instance.ignitePerkD == 1) {
                                GUI.DrawTexture(new Rect(ignite_rune4Rect.left, ignite_rune4Rect.top, ignite_rune4Rect.width + 2, ignite_rune4Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(ignite_rune3Rect.left, ignite_rune3Rect.top, ignite_rune3Rect.width + 2, ignite_rune3Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(ignite_rune4Rect.left, ignite_rune4Rect.top, ignite_rune4Rect.width + 2, ignite_rune4Rect.height + 2), lockPicture, tooltip);
                        }

                        // Hovering any of the four runes shows its tooltip; the key passed to
                        // UpdateTooltips is the perk flag's name.
                        if (ignite_rune1Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("ignitePerkA", 0), tooltip);
                        }
                        if (ignite_rune2Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("ignitePerkB", 0), tooltip);
                        }
                        if (ignite_rune3Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("ignitePerkC", 0), tooltip);
                        }
                        if (ignite_rune4Rect.Contains(Event.current.mousePosition)) {
                            // The fourth tooltip box is 250 pixels tall, 50 more than the other
                            // three on this page.
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("ignitePerkD", 0), tooltip);
                        }
                    } else if (PerkbarInt == 3) {
                        headsUp.Instance.checkMeteorPerks = 0;
                        Rect meteor_rune1Rect = basicRune1Rect;
                        Rect meteor_rune2Rect = basicRune2Rect;
                        Rect meteor_rune3Rect = advancedRune1Rect;
                        Rect meteor_rune4Rect = advancedRune2Rect;

                        // The Meteor page needs level 13 for its basic pair and 21 for its
                        // advanced pair.
                        if (PlayerPref.Instance.level >= 13) {
                            // Rune 1 is labelled "Simultaneous Meteor" and pairs with "Line
                            // Meteor"; choosing either one clears the other.
                            if (GUI.Button(meteor_rune1Rect, "Simultaneous Meteor\n" + PlayerPref.Instance.meteorPerkA, style)) {
                                if (PlayerPref.Instance.meteorPerkA == 0) {
                                    PlayerPref.Instance.meteorPerkA = 1;
                                    PlayerPref.Instance.meteorPerkB = 0;
                                } else {
                                    PlayerPref.Instance.meteorPerkA = 0;
                                }
                            }
                            if (meteor_rune1Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(meteor_rune1Rect, rune13b);
                            } else GUI.DrawTexture(meteor_rune1Rect, rune13);
                            if (PlayerPref.Instance.meteorPerkA == 1) {
                                GUI.DrawTexture(new Rect(meteor_rune1Rect.left, meteor_rune1Rect.top, meteor_rune1Rect.width + 2, meteor_rune1Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }


                            if (GUI.Button(meteor_rune2Rect, "Line Meteor\n" + PlayerPref.Instance.meteorPerkB, style)) {
                                if (PlayerPref.Instance.meteorPerkB == 0) {
                                    PlayerPref.Instance.meteorPerkB = 1;
                                    PlayerPref.Instance.meteorPerkA = 0;
                                } else {
                                    PlayerPref.Instance.meteorPerkB = 0;
                                }
                            }
                            if (meteor_rune2Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(meteor_rune2Rect, rune14b);
                            } else GUI.DrawTexture(meteor_rune2Rect, rune14);
                            if (PlayerPref.Instance.meteorPerkB == 1) {
                                GUI.DrawTexture(new Rect(meteor_rune2Rect.left, meteor_rune2Rect.top, meteor_rune2Rect.width + 2, meteor_rune2Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(meteor_rune1Rect.left, meteor_rune1Rect.top, meteor_rune1Rect.width + 2, meteor_rune1Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(meteor_rune2Rect.left, meteor_rune2Rect.top, meteor_rune2Rect.width + 2, meteor_rune2Rect.height + 2), lockPicture, tooltip);
                        }

                        // The advanced pair, labelled "Dot Zone" and "Blast Radius", is exclusive
                        // in the same way.
                        if (PlayerPref.Instance.level >= 21) {
                            if (GUI.Button(meteor_rune3Rect, "Dot Zone\n" + PlayerPref.Instance.meteorPerkC, style)) {
                                if (PlayerPref.Instance.meteorPerkC == 0) {
                                    PlayerPref.Instance.meteorPerkC = 1;
                                    PlayerPref.Instance.meteorPerkD = 0;
                                } else {
                                    PlayerPref.Instance.meteorPerkC = 0;
                                }
                            }
                            if (meteor_rune3Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(meteor_rune3Rect, rune15b);
                            } else GUI.DrawTexture(meteor_rune3Rect, rune15);
                            if (PlayerPref.Instance.meteorPerkC == 1) {
                                GUI.DrawTexture(new Rect(meteor_rune3Rect.left, meteor_rune3Rect.top, meteor_rune3Rect.width + 2, meteor_rune3Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }

                            if (GUI.Button(meteor_rune4Rect, "Blast Radius\n" + PlayerPref.Instance.meteorPerkD, style)) {
                                if (PlayerPref.Instance.meteorPerkD == 0) {
                                    PlayerPref.Instance.meteorPerkD = 1;
                                    PlayerPref.Instance.meteorPerkC = 0;
                                } else {
                                    PlayerPref.Instance.meteorPerkD = 0;
                                }
                            }
                            if (meteor_rune4Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(meteor_rune4Rect, rune16b);
                            } else GUI.DrawTexture(meteor_rune4Rect, rune16);
                            if (PlayerPref.Instance.meteorPerkD == 1) {
                                GUI.DrawTexture(new Rect(meteor_rune4Rect.left, meteor_rune4Rect.top, meteor_rune4Rect.width + 2, meteor_rune4Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(meteor_rune3Rect.left, meteor_rune3Rect.top, meteor_rune3Rect.width + 2, meteor_rune3Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(meteor_rune4Rect.left, meteor_rune4Rect.top, meteor_rune4Rect.width + 2, meteor_rune4Rect.height + 2), lockPicture, tooltip);
                        }

                        // The Meteor tooltips are 200 pixels tall and placed 10 pixels from
                        // PerkMousePosition.
                        if (meteor_rune1Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("meteorPerkA", 0), tooltip);
                        }
                        if (meteor_rune2Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("meteorPerkB", 0), tooltip);
                        }
                        if (meteor_rune3Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("meteorPerkC", 0), tooltip);
                        }
                        if (meteor_rune4Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("meteorPerkD", 0), tooltip);
                        }
                    } else if (PerkbarInt == 4) {
                        headsUp.Instance.checkSprintPerks = 0;
                        Rect sprint_rune1Rect = basicRune1Rect;
                        Rect sprint_rune2Rect = basicRune2Rect;
                        Rect sprint_rune3Rect = advancedRune1Rect;
                        Rect sprint_rune4Rect = advancedRune2Rect;

                        // The Sprint page needs level 14 and level 22. Its runes reuse textures
                        // shown on other pages (rune5, rune1, rune9, rune13), so only the
                        // PlayerPref flags tell which perk is chosen.
                        if (PlayerPref.Instance.level >= 14) {
                            if (GUI.Button(sprint_rune1Rect, "Fire trail\n" + PlayerPref.Instance.sprintPerkA, style)) {
                                if (PlayerPref.Instance.sprintPerkA == 0) {
                                    PlayerPref.Instance.sprintPerkA = 1;
                                    PlayerPref.Instance.sprintPerkB = 0;
                                } else {
                                    PlayerPref.Instance.sprintPerkA = 0;
                                }
                            }
                            if (sprint_rune1Rect.Contains(Event.current.mousePosition)) {
                                // The hover textures follow the same "b" variant rule as every
                                // other rune.
                                GUI.DrawTexture(sprint_rune1Rect, rune5b);
                            } else GUI.DrawTexture(sprint_rune1Rect, rune5);
                            if (PlayerPref.Instance.sprintPerkA == 1) {
                                GUI.DrawTexture(new Rect(sprint_rune1Rect.left, sprint_rune1Rect.top, sprint_rune1Rect.width + 2, sprint_rune1Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }


                            if (GUI.Button(sprint_rune2Rect, "Fireworks\n" + PlayerPref.Instance.sprintPerkB, style)) {
                                if (PlayerPref.Instance.sprintPerkB == 0) {
                                    PlayerPref.Instance.sprintPerkB = 1;
                                    PlayerPref.Instance.sprintPerkA = 0;
                                } else {
                                    PlayerPref.Instance.sprintPerkB = 0;
                                }
                            }
                            if (sprint_rune2Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(sprint_rune2Rect, rune1b);
                            } else GUI.DrawTexture(sprint_rune2Rect, rune1);
                            if (PlayerPref.Instance.sprintPerkB == 1) {
                                GUI.DrawTexture(new Rect(sprint_rune2Rect.left, sprint_rune2Rect.top, sprint_rune2Rect.width + 2, sprint_rune2Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(sprint_rune1Rect.left, sprint_rune1Rect.top, sprint_rune1Rect.width + 2, sprint_rune1Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(sprint_rune2Rect.left, sprint_rune2Rect.top, sprint_rune2Rect.width + 2, sprint_rune2Rect.height + 2), lockPicture, tooltip);
                        }

                        // The advanced Sprint pair is labelled "Charge Hammer" and "Charge Sword".
                        // Only sprintPerkC and sprintPerkD change here; nothing on this page
                        // touches the equipped weapon.
                        if (PlayerPref.Instance.level >= 22) {
                            if (GUI.Button(sprint_rune3Rect, "Charge Hammer\n" + PlayerPref.Instance.sprintPerkC, style)) {
                                if (PlayerPref.Instance.sprintPerkC == 0) {
                                    PlayerPref.Instance.sprintPerkC = 1;
                                    PlayerPref.Instance.sprintPerkD = 0;
                                } else {
                                    PlayerPref.Instance.sprintPerkC = 0;
                                }
                            }
                            if (sprint_rune3Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(sprint_rune3Rect, rune9b);
                            } else GUI.DrawTexture(sprint_rune3Rect, rune9);
                            if (PlayerPref.Instance.sprintPerkC == 1) {
                                GUI.DrawTexture(new Rect(sprint_rune3Rect.left, sprint_rune3Rect.top, sprint_rune3Rect.width + 2, sprint_rune3Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }

                            if (GUI.Button(sprint_rune4Rect, "Charge Sword\n" + PlayerPref.Instance.sprintPerkD, style)) {
                                if (PlayerPref.Instance.sprintPerkD == 0) {
                                    PlayerPref.Instance.sprintPerkD = 1;
                                    PlayerPref.Instance.sprintPerkC = 0;
                                } else {
                                    PlayerPref.Instance.sprintPerkD = 0;
                                }
                            }
                            if (sprint_rune4Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(sprint_rune4Rect, rune13b);
                            } else GUI.DrawTexture(sprint_rune4Rect, rune13);
                            if (PlayerPref.Instance.sprintPerkD == 1) {
                                GUI.DrawTexture(new Rect(sprint_rune4Rect.left, sprint_rune4Rect.top, sprint_rune4Rect.width + 2, sprint_rune4Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(sprint_rune3Rect.left, sprint_rune3Rect.top, sprint_rune3Rect.width + 2, sprint_rune3Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(sprint_rune4Rect.left, sprint_rune4Rect.top, sprint_rune4Rect.width + 2, sprint_rune4Rect.height + 2), lockPicture, tooltip);
                        }

                        if (sprint_rune1Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("sprintPerkA", 0), tooltip);
                        }
                        if (sprint_rune2Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("sprintPerkB", 0), tooltip);
                        }
                        if (sprint_rune3Rect.Contains(Event.current.mousePosition)) {
                            // The tooltips for runes 3 and 4 on this page are 250 pixels tall, the
                            // ones for runes 1 and 2 are 200.
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("sprintPerkC", 0), tooltip);
                        }
                        if (sprint_rune4Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("sprintPerkD", 0), tooltip);
                        }
                    } else if (PerkbarInt == 5) {
                        headsUp.Instance.checkFirebreathPerks = 0;
                        Rect firebreath_rune1Rect = basicRune1Rect;
                        Rect firebreath_rune2Rect = basicRune2Rect;
                        Rect firebreath_rune3Rect = advancedRune1Rect;
                        Rect firebreath_rune4Rect = advancedRune2Rect;

                        // The Firebreath page needs level 15 for "Chain Reaction" and "Damage Time
                        // Ramp", which form an exclusive pair.
                        if (PlayerPref.Instance.level >= 15) {
                            if (GUI.Button(firebreath_rune1Rect, "Chain Reaction\n" + PlayerPref.Instance.firebreathPerkA, style)) {
                                if (PlayerPref.Instance.firebreathPerkA == 0) {
                                    PlayerPref.Instance.firebreathPerkA = 1;
                                    PlayerPref.Instance.firebreathPerkB = 0;
                                } else {
                                    PlayerPref.Instance.firebreathPerkA = 0;
                                }
                            }
                            if (firebreath_rune1Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(firebreath_rune1Rect, rune6b);
                            } else GUI.DrawTexture(firebreath_rune1Rect, rune6);
                            if (PlayerPref.Instance.firebreathPerkA == 1) {
                                GUI.DrawTexture(new Rect(firebreath_rune1Rect.left, firebreath_rune1Rect.top, firebreath_rune1Rect.width + 2, firebreath_rune1Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }


                            if (GUI.Button(firebreath_rune2Rect, "Damage Time Ramp\n" + PlayerPref.Instance.firebreathPerkB, style)) {
                                if (PlayerPref.Instance.firebreathPerkB == 0) {
                                    PlayerPref.Instance.firebreathPerkB = 1;
                                    PlayerPref.Instance.firebreathPerkA = 0;
                                } else {
                                    PlayerPref.Instance.firebreathPerkB = 0;
                                }
                            }
                            if (firebreath_rune2Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(firebreath_rune2Rect, rune2b);
                            } else GUI.DrawTexture(firebreath_rune2Rect, rune2);
                            if (PlayerPref.Instance.firebreathPerkB == 1) {
                                GUI.DrawTexture(new Rect(firebreath_rune2Rect.left, firebreath_rune2Rect.top, firebreath_rune2Rect.width + 2, firebreath_rune2Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(firebreath_rune1Rect.left, firebreath_rune1Rect.top, firebreath_rune1Rect.width + 2, firebreath_rune1Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(firebreath_rune2Rect.left, firebreath_rune2Rect.top, firebreath_rune2Rect.width + 2, firebreath_rune2Rect.height + 2), lockPicture, tooltip);
                        }

                        // The advanced Firebreath pair needs level 23, and its labels name the
                        // explosion perks.
                        if (PlayerPref.Instance.level >= 23) {
                            if (GUI.Button(firebreath_rune3Rect, "Small Explosion chance on hit\n" + PlayerPref.Instance.firebreathPerkC, style)) {
                                if (PlayerPref.Instance.firebreathPerkC == 0) {
                                    PlayerPref.Instance.firebreathPerkC = 1;
                                    PlayerPref.Instance.firebreathPerkD = 0;
                                } else {
                                    PlayerPref.Instance.firebreathPerkC = 0;
                                }
                            }
                            if (firebreath_rune3Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(firebreath_rune3Rect, rune10b);
                            } else GUI.DrawTexture(firebreath_rune3Rect, rune10);
                            if (PlayerPref.Instance.firebreathPerkC == 1) {
                                GUI.DrawTexture(new Rect(firebreath_rune3Rect.left, firebreath_rune3Rect.top, firebreath_rune3Rect.width + 2, firebreath_rune3Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }

                            if (GUI.Button(firebreath_rune4Rect, "Big Explosion under 50%\n" + PlayerPref.Instance.firebreathPerkD, style)) {
                                if (PlayerPref.Instance.firebreathPerkD == 0) {
                                    PlayerPref.Instance.firebreathPerkD = 1;
                                    PlayerPref.Instance.firebreathPerkC = 0;
                                } else {
                                    PlayerPref.Instance.firebreathPerkD = 0;
                                }
                            }
                            if (firebreath_rune4Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(firebreath_rune4Rect, rune14b);
                            } else GUI.DrawTexture(firebreath_rune4Rect, rune14);
                            if (PlayerPref.Instance.firebreathPerkD == 1) {
                                GUI.DrawTexture(new Rect(firebreath_rune4Rect.left, firebreath_rune4Rect.top, firebreath_rune4Rect.width + 2, firebreath_rune4Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(firebreath_rune3Rect.left, firebreath_rune3Rect.top, firebreath_rune3Rect.width + 2, firebreath_rune3Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(firebreath_rune4Rect.left, firebreath_rune4Rect.top, firebreath_rune4Rect.width + 2, firebreath_rune4Rect.height + 2), lockPicture, tooltip);
                        }

                        // Tooltip heights on this page alternate between 250 and 200 pixels.
                        if (firebreath_rune1Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("firebreathPerkA", 0), tooltip);
                        }
                        if (firebreath_rune2Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("firebreathPerkB", 0), tooltip);
                        }
                        if (firebreath_rune3Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("firebreathPerkC", 0), tooltip);
                        }
                        if (firebreath_rune4Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 200), UpdateTooltips("firebreathPerkD", 0), tooltip);
                        }
                    } else if (PerkbarInt == 6) {
                        headsUp.Instance.checkPlasmaPerks = 0;
                        Rect plasma_rune1Rect = basicRune1Rect;
                        Rect plasma_rune2Rect = basicRune2Rect;
                        Rect plasma_rune3Rect = advancedRune1Rect;
                        Rect plasma_rune4Rect = advancedRune2Rect;

                        // The Plasma page needs level 16 for "Plasma Bolts" and "Plasma Spike".
                        if (PlayerPref.Instance.level >= 16) {
                            if (GUI.Button(plasma_rune1Rect, "Plasma Bolts\n" + PlayerPref.Instance.plasmaPerkA, style)) {
                                if (PlayerPref.Instance.plasmaPerkA == 0) {
                                    PlayerPref.Instance.plasmaPerkA = 1;
                                    PlayerPref.Instance.plasmaPerkB = 0;
                                } else {
                                    PlayerPref.Instance.plasmaPerkA = 0;
                                }
                            }
                            if (plasma_rune1Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(plasma_rune1Rect, rune7b);
                            } else GUI.DrawTexture(plasma_rune1Rect, rune7);
                            if (PlayerPref.Instance.plasmaPerkA == 1) {
                                GUI.DrawTexture(new Rect(plasma_rune1Rect.left, plasma_rune1Rect.top, plasma_rune1Rect.width + 2, plasma_rune1Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }


                            if (GUI.Button(plasma_rune2Rect, "Plasma Spike\n" + PlayerPref.Instance.plasmaPerkB, style)) {
                                if (PlayerPref.Instance.plasmaPerkB == 0) {
                                    PlayerPref.Instance.plasmaPerkB = 1;
                                    PlayerPref.Instance.plasmaPerkA = 0;
                                } else {
                                    PlayerPref.Instance.plasmaPerkB = 0;
                                }
                            }
                            if (plasma_rune2Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(plasma_rune2Rect, rune3b);
                            } else GUI.DrawTexture(plasma_rune2Rect, rune3);
                            if (PlayerPref.Instance.plasmaPerkB == 1) {
                                GUI.DrawTexture(new Rect(plasma_rune2Rect.left, plasma_rune2Rect.top, plasma_rune2Rect.width + 2, plasma_rune2Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(plasma_rune1Rect.left, plasma_rune1Rect.top, plasma_rune1Rect.width + 2, plasma_rune1Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(plasma_rune2Rect.left, plasma_rune2Rect.top, plasma_rune2Rect.width + 2, plasma_rune2Rect.height + 2), lockPicture, tooltip);
                        }

                        // The advanced Plasma pair needs level 24 and is labelled "Explosion on
                        // Death" and "Plasmarang".
                        if (PlayerPref.Instance.level >= 24) {
                            if (GUI.Button(plasma_rune3Rect, "Explosion on Death\n" + PlayerPref.Instance.plasmaPerkC, style)) {
                                if (PlayerPref.Instance.plasmaPerkC == 0) {
                                    PlayerPref.Instance.plasmaPerkC = 1;
                                    PlayerPref.Instance.plasmaPerkD = 0;
                                } else {
                                    PlayerPref.Instance.plasmaPerkC = 0;
                                }
                            }
                            if (plasma_rune3Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(plasma_rune3Rect, rune11b);
                            } else GUI.DrawTexture(plasma_rune3Rect, rune11);
                            if (PlayerPref.Instance.plasmaPerkC == 1) {
                                GUI.DrawTexture(new Rect(plasma_rune3Rect.left, plasma_rune3Rect.top, plasma_rune3Rect.width + 2, plasma_rune3Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }

                            if (GUI.Button(plasma_rune4Rect, "Plasmarang\n" + PlayerPref.Instance.plasmaPerkD, style)) {
                                if (PlayerPref.Instance.plasmaPerkD == 0) {
                                    PlayerPref.Instance.plasmaPerkD = 1;
                                    PlayerPref.Instance.plasmaPerkC = 0;
                                } else {
                                    PlayerPref.Instance.plasmaPerkD = 0;
                                }
                            }
                            if (plasma_rune4Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(plasma_rune4Rect, rune15b);
                            } else GUI.DrawTexture(plasma_rune4Rect, rune15);
                            if (PlayerPref.Instance.plasmaPerkD == 1) {
                                GUI.DrawTexture(new Rect(plasma_rune4Rect.left, plasma_rune4Rect.top, plasma_rune4Rect.width + 2, plasma_rune4Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(plasma_rune3Rect.left, plasma_rune3Rect.top, plasma_rune3Rect.width + 2, plasma_rune3Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(plasma_rune4Rect.left, plasma_rune4Rect.top, plasma_rune4Rect.width + 2, plasma_rune4Rect.height + 2), lockPicture, tooltip);
                        }

                        // Every Plasma tooltip uses a 250-pixel box.
                        if (plasma_rune1Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("plasmaPerkA", 0), tooltip);
                        }
                        if (plasma_rune2Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("plasmaPerkB", 0), tooltip);
                        }
                        if (plasma_rune3Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("plasmaPerkC", 0), tooltip);
                        }
                        if (plasma_rune4Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("plasmaPerkD", 0), tooltip);
                        }
                    } else if (PerkbarInt == 7) {
                        headsUp.Instance.checkTornadoPerks = 0;
                        Rect tornado_rune1Rect = basicRune1Rect;
                        Rect tornado_rune2Rect = basicRune2Rect;
                        Rect tornado_rune3Rect = advancedRune1Rect;
                        Rect tornado_rune4Rect = advancedRune2Rect;

                        // The Tornado page needs level 17 for "More Life" and "More Reach";
                        // choosing either one clears the other.
                        if (PlayerPref.Instance.level >= 17) {
                            if (GUI.Button(tornado_rune1Rect, "More Life\n" + PlayerPref.Instance.tornadoPerkA, style)) {
                                if (PlayerPref.Instance.tornadoPerkA == 0) {
                                    PlayerPref.Instance.tornadoPerkA = 1;
                                    PlayerPref.Instance.tornadoPerkB = 0;
                                } else {
                                    PlayerPref.Instance.tornadoPerkA = 0;
                                }
                            }
                            if (tornado_rune1Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(tornado_rune1Rect, rune13b);
                            } else GUI.DrawTexture(tornado_rune1Rect, rune13);
                            if (PlayerPref.Instance.tornadoPerkA == 1) {
                                GUI.DrawTexture(new Rect(tornado_rune1Rect.left, tornado_rune1Rect.top, tornado_rune1Rect.width + 2, tornado_rune1Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }


                            if (GUI.Button(tornado_rune2Rect, "More Reach\n" + PlayerPref.Instance.tornadoPerkB, style)) {
                                if (PlayerPref.Instance.tornadoPerkB == 0) {
                                    PlayerPref.Instance.tornadoPerkB = 1;
                                    PlayerPref.Instance.tornadoPerkA = 0;
                                } else {
                                    PlayerPref.Instance.tornadoPerkB = 0;
                                }
                            }
                            if (tornado_rune2Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(tornado_rune2Rect, rune10b);
                            } else GUI.DrawTexture(tornado_rune2Rect, rune10);
                            if (PlayerPref.Instance.tornadoPerkB == 1) {
                                GUI.DrawTexture(new Rect(tornado_rune2Rect.left, tornado_rune2Rect.top, tornado_rune2Rect.width + 2, tornado_rune2Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(tornado_rune1Rect.left, tornado_rune1Rect.top, tornado_rune1Rect.width + 2, tornado_rune1Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(tornado_rune2Rect.left, tornado_rune2Rect.top, tornado_rune2Rect.width + 2, tornado_rune2Rect.height + 2), lockPicture, tooltip);
                        }

                        // The advanced Tornado pair needs level 25, with the two mini-tornado
                        // perks as an exclusive pair.
                        if (PlayerPref.Instance.level >= 25) {
                            if (GUI.Button(tornado_rune3Rect, "Exploding Mini Tornado\n" + PlayerPref.Instance.tornadoPerkC, style)) {
                                if (PlayerPref.Instance.tornadoPerkC == 0) {
                                    PlayerPref.Instance.tornadoPerkC = 1;
                                    PlayerPref.Instance.tornadoPerkD = 0;
                                } else {
                                    PlayerPref.Instance.tornadoPerkC = 0;
                                }
                            }
                            if (tornado_rune3Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(tornado_rune3Rect, rune5b);
                            } else GUI.DrawTexture(tornado_rune3Rect, rune5);
                            if (PlayerPref.Instance.tornadoPerkC == 1) {
                                GUI.DrawTexture(new Rect(tornado_rune3Rect.left, tornado_rune3Rect.top, tornado_rune3Rect.width + 2, tornado_rune3Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }

                            if (GUI.Button(tornado_rune4Rect, "Wandering Mini Tornado\n" + PlayerPref.Instance.tornadoPerkD, style)) {
                                if (PlayerPref.Instance.tornadoPerkD == 0) {
                                    PlayerPref.Instance.tornadoPerkD = 1;
                                    PlayerPref.Instance.tornadoPerkC = 0;
                                } else {
                                    PlayerPref.Instance.tornadoPerkD = 0;
                                }
                            }
                            if (tornado_rune4Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(tornado_rune4Rect, rune2b);
                            } else GUI.DrawTexture(tornado_rune4Rect, rune2);
                            if (PlayerPref.Instance.tornadoPerkD == 1) {
                                GUI.DrawTexture(new Rect(tornado_rune4Rect.left, tornado_rune4Rect.top, tornado_rune4Rect.width + 2, tornado_rune4Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(tornado_rune3Rect.left, tornado_rune3Rect.top, tornado_rune3Rect.width + 2, tornado_rune3Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(tornado_rune4Rect.left, tornado_rune4Rect.top, tornado_rune4Rect.width + 2, tornado_rune4Rect.height + 2), lockPicture, tooltip);
                        }

                        if (tornado_rune1Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("tornadoPerkA", 0), tooltip);
                        }
                        if (tornado_rune2Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("tornadoPerkB", 0), tooltip);
                        }
                        if (tornado_rune3Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("tornadoPerkC", 0), tooltip);
                        }
                        if (tornado_rune4Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("tornadoPerkD", 0), tooltip);
                        }
                    } else if (PerkbarInt == 8) {
                        headsUp.Instance.checkPillarPerks = 0;
                        Rect pillar_rune1Rect = basicRune1Rect;
                        Rect pillar_rune2Rect = basicRune2Rect;
                        Rect pillar_rune3Rect = advancedRune1Rect;
                        Rect pillar_rune4Rect = advancedRune2Rect;

                        // The Pillar page needs level 18 for "Single nuke" and "Four Shots".
                        if (PlayerPref.Instance.level >= 18) {
                            if (GUI.Button(pillar_rune1Rect, "Single nuke\n" + PlayerPref.Instance.pillarPerkA, style)) {
                                if (PlayerPref.Instance.pillarPerkA == 0) {
                                    PlayerPref.Instance.pillarPerkA = 1;
                                    PlayerPref.Instance.pillarPerkB = 0;
                                } else {
                                    PlayerPref.Instance.pillarPerkA = 0;
                                }
                            }
                            if (pillar_rune1Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(pillar_rune1Rect, rune8b);
                            } else GUI.DrawTexture(pillar_rune1Rect, rune8);
                            if (PlayerPref.Instance.pillarPerkA == 1) {
                                GUI.DrawTexture(new Rect(pillar_rune1Rect.left, pillar_rune1Rect.top, pillar_rune1Rect.width + 2, pillar_rune1Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }


                            if (GUI.Button(pillar_rune2Rect, "Four Shots\n" + PlayerPref.Instance.pillarPerkB, style)) {
                                if (PlayerPref.Instance.pillarPerkB == 0) {
                                    PlayerPref.Instance.pillarPerkB = 1;
                                    PlayerPref.Instance.pillarPerkA = 0;
                                } else {
                                    PlayerPref.Instance.pillarPerkB = 0;
                                }
                            }
                            if (pillar_rune2Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(pillar_rune2Rect, rune4b);
                            } else GUI.DrawTexture(pillar_rune2Rect, rune4);
                            if (PlayerPref.Instance.pillarPerkB == 1) {
                                GUI.DrawTexture(new Rect(pillar_rune2Rect.left, pillar_rune2Rect.top, pillar_rune2Rect.width + 2, pillar_rune2Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(pillar_rune1Rect.left, pillar_rune1Rect.top, pillar_rune1Rect.width + 2, pillar_rune1Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(pillar_rune2Rect.left, pillar_rune2Rect.top, pillar_rune2Rect.width + 2, pillar_rune2Rect.height + 2), lockPicture, tooltip);
                        }

                        // The advanced Pillar pair needs level 26 and is labelled "Pillar Shield"
                        // and "Pillar Stun".
                        if (PlayerPref.Instance.level >= 26) {
                            if (GUI.Button(pillar_rune3Rect, "Pillar Shield\n" + PlayerPref.Instance.pillarPerkC, style)) {
                                if (PlayerPref.Instance.pillarPerkC == 0) {
                                    PlayerPref.Instance.pillarPerkC = 1;
                                    PlayerPref.Instance.pillarPerkD = 0;
                                } else {
                                    PlayerPref.Instance.pillarPerkC = 0;
                                }
                            }
                            if (pillar_rune3Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(pillar_rune3Rect, rune12b);
                            } else GUI.DrawTexture(pillar_rune3Rect, rune12);
                            if (PlayerPref.Instance.pillarPerkC == 1) {
                                GUI.DrawTexture(new Rect(pillar_rune3Rect.left, pillar_rune3Rect.top, pillar_rune3Rect.width + 2, pillar_rune3Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }

                            if (GUI.Button(pillar_rune4Rect, "Pillar Stun\n" + PlayerPref.Instance.pillarPerkD, style)) {
                                if (PlayerPref.Instance.pillarPerkD == 0) {
                                    PlayerPref.Instance.pillarPerkD = 1;
                                    PlayerPref.Instance.pillarPerkC = 0;
                                } else {
                                    PlayerPref.Instance.pillarPerkD = 0;
                                }
                            }
                            if (pillar_rune4Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(pillar_rune4Rect, rune16b);
                            } else GUI.DrawTexture(pillar_rune4Rect, rune16);
                            if (PlayerPref.Instance.pillarPerkD == 1) {
                                GUI.DrawTexture(new Rect(pillar_rune4Rect.left, pillar_rune4Rect.top, pillar_rune4Rect.width + 2, pillar_rune4Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(pillar_rune3Rect.left, pillar_rune3Rect.top, pillar_rune3Rect.width + 2, pillar_rune3Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(pillar_rune4Rect.left, pillar_rune4Rect.top, pillar_rune4Rect.width + 2, pillar_rune4Rect.height + 2), lockPicture, tooltip);
                        }

                        if (pillar_rune1Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("pillarPerkA", 0), tooltip);
                        }
                        if (pillar_rune2Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("pillarPerkB", 0), tooltip);
                        }
                        if (pillar_rune3Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("pillarPerkC", 0), tooltip);
                        }
                        if (pillar_rune4Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("pillarPerkD", 0), tooltip);
                        }
                    } else if (PerkbarInt == 9) {
                        headsUp.Instance.checkMeltdownPerks = 0;
                        Rect meltdown_rune1Rect = basicRune1Rect;
                        Rect meltdown_rune2Rect = basicRune2Rect;
                        Rect meltdown_rune3Rect = advancedRune1Rect;
                        Rect meltdown_rune4Rect = advancedRune2Rect;

                        // The Meltdown page needs level 19 for its basic pair, "Meteor shower" and
                        // "Deathrays".
                        if (PlayerPref.Instance.level >= 19) {
                            if (GUI.Button(meltdown_rune1Rect, "Meteor shower\n" + PlayerPref.Instance.meltdownPerkA, style)) {
                                if (PlayerPref.Instance.meltdownPerkA == 0) {
                                    PlayerPref.Instance.meltdownPerkA = 1;
                                    PlayerPref.Instance.meltdownPerkB = 0;
                                } else {
                                    PlayerPref.Instance.meltdownPerkA = 0;
                                }
                            }
                            if (meltdown_rune1Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(meltdown_rune1Rect, rune9b);
                            } else GUI.DrawTexture(meltdown_rune1Rect, rune9);
                            if (PlayerPref.Instance.meltdownPerkA == 1) {
                                GUI.DrawTexture(new Rect(meltdown_rune1Rect.left, meltdown_rune1Rect.top, meltdown_rune1Rect.width + 2, meltdown_rune1Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }


                            if (GUI.Button(meltdown_rune2Rect, "Deathrays\n" + PlayerPref.Instance.meltdownPerkB, style)) {
                                if (PlayerPref.Instance.meltdownPerkB == 0) {
                                    PlayerPref.Instance.meltdownPerkB = 1;
                                    PlayerPref.Instance.meltdownPerkA = 0;
                                } else {
                                    PlayerPref.Instance.meltdownPerkB = 0;
                                }
                            }
                            if (meltdown_rune2Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(meltdown_rune2Rect, rune1b);
                            } else GUI.DrawTexture(meltdown_rune2Rect, rune1);
                            if (PlayerPref.Instance.meltdownPerkB == 1) {
                                GUI.DrawTexture(new Rect(meltdown_rune2Rect.left, meltdown_rune2Rect.top, meltdown_rune2Rect.width + 2, meltdown_rune2Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(meltdown_rune1Rect.left, meltdown_rune1Rect.top, meltdown_rune1Rect.width + 2, meltdown_rune1Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(meltdown_rune2Rect.left, meltdown_rune2Rect.top, meltdown_rune2Rect.width + 2, meltdown_rune2Rect.height + 2), lockPicture, tooltip);
                        }

                        // The advanced Meltdown pair needs level 27, the highest rune threshold.
                        if (PlayerPref.Instance.level >= 27) {
                            if (GUI.Button(meltdown_rune3Rect, "NOT IMPLEMENTED\n" + PlayerPref.Instance.meltdownPerkC, style)) {
                                if (PlayerPref.Instance.meltdownPerkC == 0) {
                                    PlayerPref.Instance.meltdownPerkC = 1;
                                    PlayerPref.Instance.meltdownPerkD = 0;
                                } else {
                                    PlayerPref.Instance.meltdownPerkC = 0;
                                }
                            }
                            if (meltdown_rune3Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(meltdown_rune3Rect, rune6b);
                            } else GUI.DrawTexture(meltdown_rune3Rect, rune6);
                            if (PlayerPref.Instance.meltdownPerkC == 1) {
                                GUI.DrawTexture(new Rect(meltdown_rune3Rect.left, meltdown_rune3Rect.top, meltdown_rune3Rect.width + 2, meltdown_rune3Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }

                            if (GUI.Button(meltdown_rune4Rect, "NOT IMPLEMENTED\n" + PlayerPref.Instance.meltdownPerkD, style)) {
                                if (PlayerPref.Instance.meltdownPerkD == 0) {
                                    PlayerPref.Instance.meltdownPerkD = 1;
                                    PlayerPref.Instance.meltdownPerkC = 0;
                                } else {
                                    PlayerPref.Instance.meltdownPerkD = 0;
                                }
                            }
                            if (meltdown_rune4Rect.Contains(Event.current.mousePosition)) {
                                GUI.DrawTexture(meltdown_rune4Rect, rune13b);
                            } else GUI.DrawTexture(meltdown_rune4Rect, rune13);
                            if (PlayerPref.Instance.meltdownPerkD == 1) {
                                GUI.DrawTexture(new Rect(meltdown_rune4Rect.left, meltdown_rune4Rect.top, meltdown_rune4Rect.width + 2, meltdown_rune4Rect.height + 2), skillSelected, ScaleMode.StretchToFill);
                            }
                        } else {
                            GUI.Box(new Rect(meltdown_rune3Rect.left, meltdown_rune3Rect.top, meltdown_rune3Rect.width + 2, meltdown_rune3Rect.height + 2), lockPicture, tooltip);
                            GUI.Box(new Rect(meltdown_rune4Rect.left, meltdown_rune4Rect.top, meltdown_rune4Rect.width + 2, meltdown_rune4Rect.height + 2), lockPicture, tooltip);
                        }


                        if (meltdown_rune1Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("meltdownPerkA", 0), tooltip);
                        }
                        if (meltdown_rune2Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("meltdownPerkB", 0), tooltip);
                        }
                        if (meltdown_rune3Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("meltdownPerkC", 0), tooltip);
                        }
                        if (meltdown_rune4Rect.Contains(Event.current.mousePosition)) {
                            GUI.Box(new Rect(PerkMousePosition.x + 10, PerkMousePosition.y + 10, 200, 250), UpdateTooltips("meltdownPerkD", 0), tooltip);
                        }
                    }

                } else {
                    // Below level 10, a centred lock panel replaces the whole rune tab: a 200x200
                    // box ending at the vertical middle of the screen.
                    GUI.Box(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 200, 200, 200), string.Empty, tooltip);
                    // The lock picture is fitted into the same 200x200 box using ScaleToFit, which
                    // keeps its aspect ratio.
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 200, 200, 200), lockPicture, ScaleMode.ScaleToFit);
                    // The message box starts at the vertical middle, directly below the lock
                    // panel.
                    GUI.Box(new Rect(Screen.width / 2 - 100, Screen.height / 2, 200, 100), "Runes unlock at level 10.", tooltip);
                }

                // The rune tab repeats the full-screen toggle in the same bottom-left rectangle as
                // the spell tab.
                Rect fullScreenButton = new Rect(0, Screen.height - 64, 64, 64);
                if (GUI.Button(fullScreenButton, string.Empty, transparent)) {
                    if (Screen.fullScreen == false) {
                        Screen.fullScreen = true;
                        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                    } else {
                        Screen.fullScreen = false;
                        Screen.SetResolution(1024, 768, false);
                    }
                }
                GUI.DrawTexture(fullScreenButton, fullscreenButton, ScaleMode.StretchToFill);

                // These arrows are drawn on the rune tab. A spell flag still at 1 (a spell not yet
                // hovered on the spell tab) draws the arrow at spellsSelectionButtonRect. Each
                // perk flag still at 1 draws at its own category rectangle, for example
                // IgnitePerksRect, and opening that category's page resets the flag.
                if (headsUp.Instance.BlinkOn) {
                    // All eight spell flags share spellsSelectionButtonRect, so several set flags
                    // draw the same arrow on top of one another.
                    if (headsUp.Instance.checkIgnite == 1) {
                        GUI.DrawTexture(headsUp.Instance.spellsSelectionButtonRect, headsUp.Instance.arrow);
                    }

                    if (headsUp.Instance.checkMeteor == 1) {
                        GUI.DrawTexture(headsUp.Instance.spellsSelectionButtonRect, headsUp.Instance.arrow);
                    }

                    if (headsUp.Instance.checkSprint == 1) {
                        GUI.DrawTexture(headsUp.Instance.spellsSelectionButtonRect, headsUp.Instance.arrow);
                    }

                    if (headsUp.Instance.checkFirebreath == 1) {
                        GUI.DrawTexture(headsUp.Instance.spellsSelectionButtonRect, headsUp.Instance.arrow);
                    }

                    if (headsUp.Instance.checkPlasma == 1) {
                        GUI.DrawTexture(headsUp.Instance.spellsSelectionButtonRect, headsUp.Instance.arrow);
                    }

                    if (headsUp.Instance.checkTornado == 1) {
                        GUI.DrawTexture(headsUp.Instance.spellsSelectionButtonRect, headsUp.Instance.arrow);
                    }

                    if (headsUp.Instance.checkPillar == 1) {
                        GUI.DrawTexture(headsUp.Instance.spellsSelectionButtonRect, headsUp.Instance.arrow);
                    }

                    if (headsUp.Instance.checkMeltdown == 1) {
                        GUI.DrawTexture(headsUp.Instance.spellsSelectionButtonRect, headsUp.Instance.arrow);
                    }


                    // The perk arrows use ScaleToFit, which keeps the arrow's aspect ratio inside
                    // each category rectangle.
                    if (headsUp.Instance.checkGeneralPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.GeneralPerksRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkFireboltPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.FireboltPerksRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkIgnitePerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.IgnitePerksRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkMeteorPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.MeteorPerksRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkSprintPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.SprintPerksRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkFirebreathPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.FirebreathPerksRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkPlasmaPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.PlasmaPerksRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkTornadoPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.TornadoPerksRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkPillarPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.PillarPerksRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }



                    if (headsUp.Instance.checkMeltdownPerks == 1) {
                        GUI.DrawTexture(headsUp.Instance.MeltdownPerksRect, headsUp.Instance.arrow, ScaleMode.ScaleToFit);
                    }
                }
                
            } else if (toolbarInt == 2) {
                // Screen.height - Screen.height + 50 is simply y 50. The points box is 250 wide
                // and centred horizontally.
                GUI.Box(new Rect(Screen.width / 2 - 125, Screen.height - Screen.height + 50, 250, 30), "Achievement points: " + AchievemntManager.Instance.achievementPoints);
                
                // The scroll view shows a 2000-pixel-tall content area in the region below y 100,
                // with the vertical scrollbar always shown and the horizontal one hidden.
                // scrollPosition is fed back in, so scrolling persists between calls, and the
                // rectangles until EndScrollView are in the view's own coordinates.
                scrollPosition = GUI.BeginScrollView(new Rect(10, 100, Screen.width - 10, Screen.height - 100), scrollPosition, new Rect(0, 0, Screen.width - 30, 2000), false, true);

                // Achievement rows are 110 pixels apart (y 0, 110 and 220), with sizes from
                // achievementButtonWidth and achievementButtonHeight.
                Rect ten_bitbotsRect = new Rect(0, 0, achievementButtonWidth, achievementButtonHeight);
                // A flag of 0 shows progress text such as "KILL 10 BITBOTS\n7 / 10"; any other
                // value shows the earned texture instead.
                if (AchievemntManager.Instance.ten_bitbots == 0) {
                    GUI.Box(ten_bitbotsRect, "KILL 10 BITBOTS\n" + AchievemntManager.Instance.bitbotsKilled + " / 10", style);
                } else {
                    GUI.DrawTexture(ten_bitbotsRect, AchievemntManager.Instance.ten_bitbots_texture, ScaleMode.ScaleToFit);
                }

                Rect fifty_bitbotsRect = new Rect(0, 110, achievementButtonWidth, achievementButtonHeight);
                if (AchievemntManager.Instance.fifty_bitbots == 0) {
                    GUI.Box(fifty_bitbotsRect, "KILL 50 BITBOTS\n" + AchievemntManager.Instance.bitbotsKilled + " / 50", style);
                } else {
                    GUI.DrawTexture(fifty_bitbotsRect, AchievemntManager.Instance.fifty_bitbots_texture, ScaleMode.ScaleToFit);
                }

                Rect four_spellsRect = new Rect(0, 220, achievementButtonWidth, achievementButtonHeight);
                if (AchievemntManager.Instance.four_spells == 0) {
                    // Progress here reads curChosenSkills from the UI singleton, the counter the
                    // spell tab raises and lowers.
                    GUI.Box(four_spellsRect, "EQUIP 4 SPELLS\n" + Instance.curChosenSkills + " / 4", style);
                } else {
                    GUI.DrawTexture(four_spellsRect, AchievemntManager.Instance.four_spells_texture, ScaleMode.ScaleToFit);
                }

                // EndScrollView closes the view opened above; every element drawn between the two
                // calls scrolls with it.
                GUI.EndScrollView();
            }


            // The custom cursor is drawn last in the TAB branch, so it sits above every menu
            // element. Input.mousePosition is measured from the bottom-left, so y is flipped: on a
            // 720-pixel screen, a mouse at y 700 draws at GUI y 20.
            cursorRect = new Rect(Input.mousePosition.x, (Screen.height - Input.mousePosition.y), 50, 50);
            GUI.DrawTexture(cursorRect, cursor);

        } else if (ESCmenu) {
           
            // New Game restarts through saveLoad.Instance.NewGame, choosing its argument from the
            // loaded scene.
            Rect newGame = new Rect(0, 0, 100, 100);
            if (GUI.Button(newGame, "New Game")) {
                // Scene index 2 passes 2 to NewGame; any other loaded scene passes 1.
                if (Application.loadedLevel == 2) {
                    saveLoad.Instance.NewGame(2);
                } else {
                    saveLoad.Instance.NewGame(1);
                }
            }

            // The ESC buttons are Screen.width / 5 wide and Screen.height / 10 tall, centred
            // horizontally and stacked downward from Screen.height / 2 - Screen.height / 5. At
            // 1280x720 each button is 256x72 at x 512, with Resume at y 216, Save at 288, Load at
            // 360 and Main Menu at 432.
            Rect resume = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height / 2 - Screen.height / 5, Screen.width / 5, Screen.height / 10);
            if (GUI.Button(resume, "Resume", toolbarStyle)) {
                // Resume ends the pause: it hides the system cursor, restores a time scale of 1
                // and clears all three screen flags, so the next OnGUI call draws the HUD. It also
                // hides the slice renderers the TAB menu may have left on.
                Screen.showCursor = false;
                // A time scale of 1 restores normal game speed for anything driven by
                // Time.deltaTime.
                Time.timeScale = 1;

                skillPause = false;
                TABmenu = false;
                ESCmenu = false;
                slice1.renderer.enabled = false;
                slice2.renderer.enabled = false;
                slice3.renderer.enabled = false;
                slice4.renderer.enabled = false;
                slice5.renderer.enabled = false;
                slice6.renderer.enabled = false;
                slice7.renderer.enabled = false;
                slice8.renderer.enabled = false;
                // The music that resumes matches the game state: the meltdown track while Meltdown
                // is active, the combat track otherwise.
                if (!meltdownSpell.Instance.meltdownActive) {
                    audioClass.Instance.combat();
                } else {
                    audioClass.Instance.meltdown();
                }
            }

            // Each later button's y adds the heights of the buttons above it, so the stack stays
            // flush at any resolution.
            Rect save = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height / 2 - Screen.height / 5 + resume.height, Screen.width / 5, Screen.height / 10);
            string txtField;
            // The label reads "Saved" once the save button has been clicked, and it keeps that
            // text for as long as pressedSaveButton stays true.
            if (pressedSaveButton == false) {
                txtField = "Save Game";
            } else {
                txtField = "Saved";
            }

            // Save is called only in the click event, so one click saves once even though OnGUI
            // runs several times per frame.
            if (GUI.Button(save, txtField, toolbarStyle)) {
                saveLoad.Instance.Save();
                pressedSaveButton = true;
            }

            // Load Game sits directly below Save and calls saveLoad.Instance.Load; it does not
            // change the pause flags in this method.
            Rect load = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height / 2 - Screen.height / 5 + resume.height + save.height, Screen.width / 5, Screen.height / 10);
            if (GUI.Button(load, "Load Game", toolbarStyle)) {
                saveLoad.Instance.Load();
            }

            // Main Menu is the fourth button in the stack, placed after Resume, Save and Load.
            Rect mainMenu = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height / 2 - Screen.height / 5 + resume.height + save.height + load.height, Screen.width / 5, Screen.height / 10);
            if (GUI.Button(mainMenu, "Main Menu", toolbarStyle)) {
                // Main Menu loads the scene at build index 0.
                Application.LoadLevel(0);
            }

            // In this menu the cursor is drawn before the full-screen button, so the button's
            // texture paints over the cursor where the two overlap.
            cursorRect = new Rect(Input.mousePosition.x, (Screen.height - Input.mousePosition.y), 50, 50);
            GUI.DrawTexture(cursorRect, cursor);

            // The ESC menu builds the same bottom-left full-screen toggle inline, without a named
            // rectangle.
            if (GUI.Button(new Rect(0, Screen.height - 64, 64, 64), string.Empty, transparent)) {
                if (Screen.fullScreen == false) {
                    Screen.fullScreen = true;
                    Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                } else {
                    Screen.fullScreen = false;
                    Screen.SetResolution(1024, 768, false);
                }
            }
            GUI.DrawTexture(new Rect(0, Screen.height - 64, 64, 64), fullscreenButton, ScaleMode.StretchToFill);
        } else if (UIannouncement) {
            // Announcement screen for an enemy type. Only the first set show flag is displayed,
            // and the others wait until it is dismissed. The description box starts at the
            // horizontal centre, and the 300x300 picture sits directly to its left.
            if (showBitbot) {
                GUI.Box(new Rect(Screen.width / 2, 0 + Screen.height / 10, 300, 300), "BITBOT DESCRIPTION");
                GUI.DrawTexture(new Rect(Screen.width / 2 - 300, 0 + Screen.height / 10, 300, 300), BitbotPicture);
                // The OK button uses the same centred width as the ESC buttons and is placed at
                // the vertical middle.
                Rect okButton = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height / 2, Screen.width / 5, Screen.height / 10);
                // OK clears skillPause, UIannouncement and this enemy's flag, so the next call
                // returns to the HUD. The other show flags stay as they are.
                if (GUI.Button(okButton, "OK")) {
                    Instance.skillPause = false;
                    Instance.UIannouncement = false;
                    Instance.showBitbot = false;
                }
            } else if (showAgressor) {
                // The Agressor announcement uses the same layout and dismissal steps, clearing
                // showAgressor.
                GUI.Box(new Rect(Screen.width / 2, 0 + Screen.height / 10, 300, 300), "AGRESSOR DESCRIPTION");
                GUI.DrawTexture(new Rect(Screen.width / 2 - 300, 0 + Screen.height / 10, 300, 300), AgressorPicture);
                Rect okButton = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height / 2, Screen.width / 5, Screen.height / 10);
                if (GUI.Button(okButton, "OK")) {
                    Instance.skillPause = false;
                    Instance.UIannouncement = false;
                    Instance.showAgressor = false;
                }
            } else if (showBoomer) {
                // The Boomer announcement clears showBoomer on OK.
                GUI.Box(new Rect(Screen.width / 2, 0 + Screen.height / 10, 300, 300), "BOOMER DESCRIPTION");
                GUI.DrawTexture(new Rect(Screen.width / 2 - 300, 0 + Screen.height / 10, 300, 300), BoomerPicture);
                Rect okButton = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height / 2, Screen.width / 5, Screen.height / 10);
                if (GUI.Button(okButton, "OK")) {
                    Instance.skillPause = false;
                    Instance.UIannouncement = false;
                    Instance.showBoomer = false;
                }
            } else if (showCharger) {
                // The Charger announcement clears showCharger on OK.
                GUI.Box(new Rect(Screen.width / 2, 0 + Screen.height / 10, 300, 300), "CHARGER DESCRIPTION");
                GUI.DrawTexture(new Rect(Screen.width / 2 - 300, 0 + Screen.height / 10, 300, 300), ChargerPicture);
                Rect okButton = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height / 2, Screen.width / 5, Screen.height / 10);
                if (GUI.Button(okButton, "OK")) {
                    Instance.skillPause = false;
                    Instance.UIannouncement = false;
                    Instance.showCharger = false;
                }
            } else if (showTank) {
                // The Tank announcement clears showTank on OK.
                GUI.Box(new Rect(Screen.width / 2, 0 + Screen.height / 10, 300, 300), "TANK DESCRIPTION");
                GUI.DrawTexture(new Rect(Screen.width / 2 - 300, 0 + Screen.height / 10, 300, 300), TankPicture);
                Rect okButton = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height / 2, Screen.width / 5, Screen.height / 10);
                if (GUI.Button(okButton, "OK")) {
                    Instance.skillPause = false;
                    Instance.UIannouncement = false;
                    Instance.showTank = false;
                }
            } else if (showSpawner) {
                // The Spawner announcement clears showSpawner on OK; if no show flag is set, this
                // branch draws nothing.
                GUI.Box(new Rect(Screen.width / 2, 0 + Screen.height / 10, 300, 300), "SPAWNER DESCRIPTION");
                GUI.DrawTexture(new Rect(Screen.width / 2 - 300, 0 + Screen.height / 10, 300, 300), SpawnerPicture);
                Rect okButton = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height / 2, Screen.width / 5, Screen.height / 10);
                if (GUI.Button(okButton, "OK")) {
                    Instance.skillPause = false;
                    Instance.UIannouncement = false;
                    Instance.showSpawner = false;
                }
            }
        } else if (gameOverScreen) {
            // The system cursor is hidden on every call, and the custom cursor drawn at the end of
            // this branch is shown in its place.
            Screen.showCursor = false;

            // An empty box the size of the screen is drawn first, as a backdrop behind the death
            // screen's elements.
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);

            // The title is centred at the top: a quarter of the screen wide, starting an eighth of
            // the width left of centre.
            GUI.Box(new Rect(Screen.width / 2 - Screen.width / 8, 0, Screen.width / 4, Screen.height / 10), "You have died!", toolbarStyle);


            // The buttons start a fifth of the screen height above the bottom. At 720 pixels,
            // "Again!" is at y 576 and Main Menu at 648, which ends exactly at the bottom edge.
            Rect resume = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height - Screen.height / 5, Screen.width / 5, Screen.height / 10);
            if (GUI.Button(resume, "Again!", toolbarStyle)) {
                // "Again!" reloads the saved game through saveLoad.Instance.Load, the same call as
                // the ESC menu's Load Game.
                saveLoad.Instance.Load();
            }

            // Main Menu sits directly under "Again!" and loads scene index 0, as in the ESC menu.
            Rect mainMenu = new Rect(Screen.width / 2 - (Screen.width / 5) / 2, Screen.height - Screen.height / 5 + resume.height, Screen.width / 5, Screen.height / 10);
            if (GUI.Button(mainMenu, "Main Menu", toolbarStyle)) {
                Application.LoadLevel(0);
            }

            // The game-over screen repeats the inline full-screen toggle in the bottom-left
            // corner.
            if (GUI.Button(new Rect(0, Screen.height - 64, 64, 64), string.Empty, transparent)) {
                if (Screen.fullScreen == false) {
                    Screen.fullScreen = true;
                    Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                } else {
                    Screen.fullScreen = false;
                    Screen.SetResolution(1024, 768, false);
                }
            }
            GUI.DrawTexture(new Rect(0, Screen.height - 64, 64, 64), fullscreenButton, ScaleMode.StretchToFill);

            // The cursor is drawn last here, so it appears above the full-screen button and every
            // other element on the death screen.
            cursorRect = new Rect(Input.mousePosition.x, (Screen.height - Input.mousePosition.y), 50, 50);
            GUI.DrawTexture(cursorRect, cursor);
        }
    }
}

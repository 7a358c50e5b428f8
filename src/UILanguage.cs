/*
 * Localizes one UI Text label. Start reads the id set in the Inspector, builds the method name
 * "ID" + id, and starts that coroutine by name. The coroutine then writes the string for the saved
 * language into the cached Text. Most coroutines compare SaveManager.save.language against
 * English, Portuguese, Spanish and French, and leave the label untouched for any other language.
 * The public static IDn methods return strings with an English fallback; other code and a few
 * delegating coroutines use them. Four coroutines instead wait for StoreManager.m_StoreController
 * and show a product's currency code and price. The language is read only when a coroutine runs,
 * so a later language change does not refresh a label that was already filled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity adds a Text when this component is added and will not remove that Text while this
/// component is attached, so the GetComponent call in Start has a component to find.
/// </summary>
[RequireComponent(typeof(Text))]
public class UILanguage : MonoBehaviour
{
    /// <summary>
    /// Set per label in the Inspector. Start turns it into a coroutine name, for example 45 becomes
    /// "ID45". Valid values are the numbers of the IEnumerator methods in this class; the public
    /// static string methods cannot be reached this way.
    /// </summary>
    public int id;
    /// <summary>
    /// Cached in Start and written by every coroutine. It must be assigned before any coroutine
    /// runs, because each coroutine writes to it in its very first step.
    /// </summary>
    Text text;

    // Use this for initialization
    void Start()
    {


        // Must come before StartCoroutine. Unity runs a started iterator up to its first yield
        // straight away, so the language coroutines assign text.text during this Start call.
        text = GetComponent<Text>();
        // String concatenation gives a name such as "ID83". An id of 0 gives "ID0" and a negative
        // id such as -3 gives "ID-3", and neither names a method here.
        var idString = "ID" + id;

        // The string overload looks the coroutine up by method name. For the language coroutines,
        // the label is therefore set before Start returns. The store-price coroutines yield first
        // and fill the label on a later frame.
        StartCoroutine(idString);
    }


    /// <summary>
    /// Selected by id 1. It sets a short button caption, which differs between the four languages
    /// only in wording.
    /// </summary>
    IEnumerator ID1()
    {
        // Each check reads the saved language again. The four ifs are independent, but one enum
        // value can equal at most one of them, so either one assignment happens or none does.
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Rate!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Classificar!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Clasificar!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Évaluez-nous !";
        }



        // Reached only after the label has been written. It keeps the method an iterator and ends
        // the coroutine a frame later, with no other effect on the Text.
        yield return null;
    }

    /// <summary>
    /// Selected by id 2. The \n escapes become line breaks in the Text. French is split into four
    /// lines and the other three languages into two, so the French version needs more vertical room
    /// in the same box.
    /// </summary>
    IEnumerator ID2()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Enjoyed the game and want more?\nRate us and leave a comment to let us know!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Gostou do jogo e quer mais?\nDeixe uma classificação e um comentário para nos informar!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¿Te gustó el juego y quieres más?\n¡Déjanos tu clasificación y un comentario informándonos!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Si vous avez aimé notre jeu\net vous en voulez plus,\névaluez-nous\net donnez votre avis !";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 3. The word Power stays in English inside all three translations, and only
    /// the word for store changes.
    /// </summary>
    IEnumerator ID3()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Power Store";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Loja Power";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Tienda Power";
        }

        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Magasin Power";
        }


        yield return null;
    }

    /// <summary>
    /// Selected by id 4. Premium is kept in every language, and each translation changes only the
    /// word for version.
    /// </summary>
    IEnumerator ID4()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Premium version";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Versão Premium";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Versión Premium";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Version Premium";
        }

        yield return null;
    }

    /// <summary>
    /// Selected by id 5. The amount 50 is written into each of the four strings rather than filled
    /// in from a value, so a change to that amount means editing all four branches.
    /// </summary>
    IEnumerator ID5()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Infinite lives & no Ads forever, and gain 50 Power Points on purchase";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Baterias infinitas para sempre, sem propaganda, e você ganha 50 PP";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Baterías infinitas para siempre, sin publicidad, y ganas 50 PP";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Batteries infinies pour toujours, sans publicité, et vous gagnez 50 PP";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 6. Portuguese and Spanish produce the same word, but each has its own branch,
    /// so editing one language's text never changes the other.
    /// </summary>
    IEnumerator ID6()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Buy";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Comprar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Comprar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Acheter";
        }

        yield return null;
    }

    /// <summary>
    /// Selected by id 7. It is a one-word caption. For a language outside the four, the Text keeps
    /// whatever it showed in the scene.
    /// </summary>
    IEnumerator ID7()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Active";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Ativo";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Activo";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Actif";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 8. Unlike the language coroutines, it never reads the saved language. Both
    /// parts of the label come from the store metadata of the "premium_version" product.
    /// </summary>
    IEnumerator ID8()
    {
        // The do-while yields before its first test, so even if the controller already exists the
        // label is filled one frame after Start. While the controller stays null, the loop checks
        // once per frame for as long as this object keeps running coroutines.
        do
        {
            yield return null;
        } while (StoreManager.m_StoreController == null);

        // Joins the ISO currency code and the localized price with one space; for example, code
        // USD and price 1.99 give "USD 1.99". The decimal price is formatted with the thread's
        // current culture, not with the language stored in the save. The product is looked up by
        // its id once for each part.
        text.text = string.Format("{0} {1}", StoreManager.m_StoreController.products.WithID("premium_version").metadata.isoCurrencyCode, StoreManager.m_StoreController.products.WithID("premium_version").metadata.localizedPrice);
        yield return null;
    }

    /// <summary>
    /// Selected by id 9. English capitalizes Power, while the three translations write it in lower
    /// case after the translated noun.
    /// </summary>
    IEnumerator ID9()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Power Subscription";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Assinatura power";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Suscripción power";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Abonnement power";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 10. The 20 PP and the 30 days are written into each string, so both numbers
    /// must be changed in all four branches if the offer changes. The \n breaks each version into
    /// two lines.
    /// </summary>
    IEnumerator ID10()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Gain 20 PP on purchase and\ninfinite batteries for 30 days";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Ganhe 20 PP na compra e\nbaterias infinitas por 30 dias";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Gana 20 PP en la compra y\nbaterías infinitas por 30 días";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Vous gagnez 20 PP et\ndes batteries infinies pendant 30 jours";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 11. It follows the same wait-then-format steps as ID8, but reads the
    /// "power_subscription" product.
    /// </summary>
    IEnumerator ID11()
    {
        do
        {
            yield return null;
        } while (StoreManager.m_StoreController == null);

        // Produces text such as "EUR 4.99". The first part is always the three-letter code from
        // the store, whatever the saved language is.
        text.text = string.Format("{0} {1}", StoreManager.m_StoreController.products.WithID("power_subscription").metadata.isoCurrencyCode, StoreManager.m_StoreController.products.WithID("power_subscription").metadata.localizedPrice);
        yield return null;
    }

    /// <summary>
    /// Selected by id 12. All four branches assign the identical string, so any of the four
    /// languages shows the same text, and any other language leaves the label as it was.
    /// </summary>
    IEnumerator ID12()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "50 Power Points";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "50 Power Points";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "50 Power Points";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "50 Power Points";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 13. Every version is split into two lines with a single \n, so the label box
    /// is laid out for two lines in each language.
    /// </summary>
    IEnumerator ID13()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Can be used to unlock itens\nand help progress";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Podem ser usados para comprar\nitens e ajudar no progresso";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Pueden ser usados para comprar\nítems y ayudar en el progreso";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "On peut les utiliser pour acheter\ndes items et progresser";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 14. It shows the price of the "50_power_points" product and leaves the label
    /// unset until the store controller appears.
    /// </summary>
    IEnumerator ID14()
    {
        do
        {
            yield return null;
        } while (StoreManager.m_StoreController == null);

        // The price follows the current culture; for example, code BRL with a pt-BR culture and a
        // price of 4.99 shows "BRL 4,99".
        text.text = string.Format("{0} {1}", StoreManager.m_StoreController.products.WithID("50_power_points").metadata.isoCurrencyCode, StoreManager.m_StoreController.products.WithID("50_power_points").metadata.localizedPrice);
        yield return null;
    }

    /// <summary>
    /// Selected by id 15. As in ID12, the text is the same in every branch and only the number
    /// differs.
    /// </summary>
    IEnumerator ID15()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "150 Power Points";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "150 Power Points";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "150 Power Points";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "150 Power Points";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 16. It shows the price of the "150_power_points" product, using the same
    /// one-frame-minimum wait as the other three price labels.
    /// </summary>
    IEnumerator ID16()
    {
        do
        {
            yield return null;
        } while (StoreManager.m_StoreController == null);

        // Both the code and the price are read from the same product entry, so they always
        // describe the same item.
        text.text = string.Format("{0} {1}", StoreManager.m_StoreController.products.WithID("150_power_points").metadata.isoCurrencyCode, StoreManager.m_StoreController.products.WithID("150_power_points").metadata.localizedPrice);
        yield return null;
    }

    /// <summary>
    /// Selected by id 17. It sets a heading, and the following ids alternate between a short title
    /// and the text of its goal.
    /// </summary>
    IEnumerator ID17()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Achievements";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Conquistas";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Logros";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Succès";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 18. It is a title whose goal text is the next id, 19. Spanish adds the
    /// opening ¡ mark.
    /// </summary>
    IEnumerator ID18()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Beginners' luck!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Sorte de principiante!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Suerte de principiante!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Chance de débutant !";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 19. The level number 25 appears literally in each language's sentence.
    /// </summary>
    IEnumerator ID19()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 25";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 25";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 25";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 25";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 20. It is an action caption, and ID21 holds the matching past-tense caption.
    /// </summary>
    IEnumerator ID20()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Claim";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Resgatar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Cobrar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Réclamer";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 21. French strings in this class put a space before ! and ?, as in "Réclamé
    /// !", and the other languages do not.
    /// </summary>
    IEnumerator ID21()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Claimed!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Resgatado!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Cobrado!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Réclamé !";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 22. It is the title paired with the 1,000 watts goal in ID23.
    /// </summary>
    IEnumerator ID22()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Electrifying";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Eletrizante";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Electrizante";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Électrisant";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 23. The thousands separator is typed by hand for each language (1,000 in
    /// English, 1.000 in Portuguese and Spanish, 1 000 in French) instead of being produced by a
    /// culture-aware format such as ID128.
    /// </summary>
    IEnumerator ID23()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Collect 1,000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Coletar 1.000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Colectar 1.000 vatios";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Collectez 1 000 watts";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 24. It is the title before the level 50 goal in ID25. Portuguese and Spanish
    /// share the same verb form.
    /// </summary>
    IEnumerator ID24()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Working up";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Trabalhando duro";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Trabajando duro";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Travail dur";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 25. It is the level 50 goal, built the same way as ID19 with a different
    /// number in each string.
    /// </summary>
    IEnumerator ID25()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 50";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 50";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 50";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 50";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 26. It is the title before the 5,000 watts goal in ID27.
    /// </summary>
    IEnumerator ID26()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Powering up";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Ligando a energia";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Encendiendo la energía";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Mettre sous tension";
        }
        yield return null;
    }


    /// <summary>
    /// Selected by id 27. It uses the same hand-written grouping as ID23: 5,000, 5.000 and 5 000.
    /// </summary>
    IEnumerator ID27()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Collect 5,000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Coletar 5.000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Colectar 5.000 vatios";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Collectez 5 000 watts";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 28. It is the title before the level 100 goal in ID29.
    /// </summary>
    IEnumerator ID28()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "On the right path";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "No caminho certo";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "En el camino correcto";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Dans le bon chemin";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 29. It is the level 100 goal; the numeral is the same in all four strings.
    /// </summary>
    IEnumerator ID29()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 100";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 100";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 100";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 100";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 30. It is the title before the level 150 goal in ID31.
    /// </summary>
    IEnumerator ID30()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Unbelievable";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Inacreditável";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Increíble";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Incroyable";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 31. It is the level 150 goal, with the same sentence pattern as the other
    /// level goals.
    /// </summary>
    IEnumerator ID31()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 150";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 150";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 150";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 150";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 32. It is the title before the 10,000 watts goal in ID33.
    /// </summary>
    IEnumerator ID32()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Power station";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Usina de energia";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Estación de energía";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Usine d'énergie";
        }
        yield return null;
    }


    /// <summary>
    /// Selected by id 33. Here the hand-written grouping gives 10,000, 10.000 and 10 000 for the
    /// three separator styles.
    /// </summary>
    IEnumerator ID33()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Collect 10,000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Coletar 10.000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Colectar 10.000 vatios";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Collectez 10 000 watts";
        }
        yield return null;
    }


    /// <summary>
    /// Selected by id 34. It is the title before the level 200 goal in ID35.
    /// </summary>
    IEnumerator ID34()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Almost pro";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Quase profissional";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Casi un profesional";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Presque un professionnel";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 35. It is the level 200 goal.
    /// </summary>
    IEnumerator ID35()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 200";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 200";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 200";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 200";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 36. It is the title before the level 250 goal in ID37. Spanish opens with ¡
    /// and French adds the space before !.
    /// </summary>
    IEnumerator ID36()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "I want more!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Eu quero mais!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Quiero más!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "J'en veux plus !";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 37. It is the level 250 goal.
    /// </summary>
    IEnumerator ID37()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 250";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 250";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 250";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 250";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 38. It is a title, and ID39 holds its two-line goal text.
    /// </summary>
    IEnumerator ID38()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Worth it!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Valeu a pena!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Valió la pena!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Ça a valu la peine !";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 39. The \n splits each version after the purchase clause, so every language
    /// shows two lines.
    /// </summary>
    IEnumerator ID39()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Buy the Premium package\nand help support the developers";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Compre o pacote Premium\ne ajude os desenvolvedores";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Compra el paquete Premium\ny ayuda a los desarrolladores";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Achetez la version Premium\net aidez les développeurs";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 40. It is a heading; Portuguese and French use the same loanword login while
    /// Spanish translates it.
    /// </summary>
    IEnumerator ID40()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Login bonus";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Bônus de login";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Bonus de entrada";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Bonus de login";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 41. It is a short action caption whose translations range from 6 to 11
    /// characters.
    /// </summary>
    IEnumerator ID41()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Colect It!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Receba!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Cobra!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Collectez !";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 42. All four versions break into two lines at a single \n and keep the
    /// English term Power Points.
    /// </summary>
    IEnumerator ID42()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Login daily to win extra\nPower Points!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Faça login diariamente para\nganhar mais Power Points!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Entra diariamente para\nganar más Power Points";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Entrez tous les jours pour\ngagner plus de Power Points";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 43. It sets a message, and the Text keeps its scene content for languages
    /// outside the four.
    /// </summary>
    IEnumerator ID43()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Not enough lifes";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Sem vidas suficientes";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Sin vidas suficientes";
        }

        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Pas assez de vies";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 44. It is a question caption; Spanish wraps it in ¿ and ?, and French puts a
    /// space before ?.
    /// </summary>
    IEnumerator ID44()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Restore batteries?";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Recarregar as baterias?";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¿Recargar las baterías?";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Recharger les batteries ?";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 45. The 20 PP cost is literal in each string, so the displayed cost changes
    /// only when all four branches are edited.
    /// </summary>
    IEnumerator ID45()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "It costs 20 PP to fully restore your batteries";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Custam 20 PP para restaurar completamente suas baterias";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Restaurar completamente tus baterías te cuesta 20 PP";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Ça coûte 20 PP pour recharger complètement vos batteries";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 46. It is a one-word action caption; Portuguese uses the same word as ID109.
    /// </summary>
    IEnumerator ID46()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Restore";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Recarregar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Recargar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Recharger";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 47. The captions are 3, 7, 11 and 7 characters long, so the button must be
    /// wide enough for the Spanish one.
    /// </summary>
    IEnumerator ID47()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Set";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Aplicar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Colocársela";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Choisir";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 48. It is a store heading; each translation capitalizes both nouns.
    /// </summary>
    IEnumerator ID48()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Mask Store";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Loja de Máscaras";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Tienda de Máscaras";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Magasin de Masques";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 49. It is a status word; Portuguese and Spanish use the feminine ending and
    /// French the plain form.
    /// </summary>
    IEnumerator ID49()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Selected";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Selecionada";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Seleccionada";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Sélectionné";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 50. It is a heading that keeps Power Points untranslated in every language.
    /// </summary>
    IEnumerator ID50()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Gain Power Points";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Ganhar Power Points";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Ganar Power Points";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Gagner des Power Points";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 51. It is an action caption; the Portuguese version is the longest, at 25
    /// characters.
    /// </summary>
    IEnumerator ID51()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Watch an ad";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Assistir a uma propaganda";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Mirar una publicidad";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Voir une pub";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 52. Every version is split into two lines by one \n, and only English and
    /// Portuguese end with a period.
    /// </summary>
    IEnumerator ID52()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Help us keep the game free, and gain\nPP at the same time.";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Ajude-nos a manter o jogo gratuito\ne ganhe PP ao mesmo tempo.";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Ayúdanos a mantener el juego gratis\ny gana PP al mismo tiempo";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Aidez-nous à maintenir le jeu gratuit\net gagnez des PP en même temps";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 53. It is a short button caption, 3 to 8 characters long.
    /// </summary>
    IEnumerator ID53()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Watch";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Assistir";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Ver";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Voir";
        }

        yield return null;
    }
    /// <summary>
    /// Selected by id 54. It is a status word; ID55 holds the longer wait message.
    /// </summary>
    IEnumerator ID54()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Loading";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Carregando";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Cargando";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Chargement";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 55. English, Portuguese and Spanish end with an ellipsis, and French ends
    /// without one.
    /// </summary>
    IEnumerator ID55()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Please wait...";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Por favor, aguarde...";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Por favor, espera...";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Attendez, s'il vous plaît";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 56. It is a failure heading; ID57 holds the matching explanation.
    /// </summary>
    IEnumerator ID56()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Loading failed";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Erro no carregamento";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Error en la carga";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Échec de chargement";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 57. Three languages break the message into two lines with \n, while French is
    /// a single line and relies on the Text box to wrap it.
    /// </summary>
    IEnumerator ID57()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Please check your\ninternet connection";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Por favor verifique\na sua conexão com a internet";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Por favor verifica\ntu conexión a internet";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Vérifiez votre connection Internet, s'il vous plaît";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 58. It is a one- or two-word status caption.
    /// </summary>
    IEnumerator ID58()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Finished";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Terminada";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Finalizada";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "C'est fini";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 59. English, Portuguese and Spanish break into two lines. Portuguese starts
    /// its second line with a space. French has no \n.
    /// </summary>
    IEnumerator ID59()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Thanks for watching! You can now\nclaim your Power Points";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Obrigado por assistir! Você pode\n pegar seus Power Points agora";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Gracias por mirar! Puedes cobrar\ntus Power Points ahora";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Merci de la voir ! Vous pouvez réclamer vos Power Points maintenant";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 60. It is a one-word status caption with a different verb in each language.
    /// </summary>
    IEnumerator ID60()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Skipped";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Pulada";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Saltada";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Sautée";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 61. Each version is two lines, split at a single \n.
    /// </summary>
    IEnumerator ID61()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Limited number of ads\nshowed daily reached";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Número máximo de propagandas\ndiárias assistido";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Número máximo de publicidades\ndiarias vistas";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Nombre maximum atteint\nde pub vues aujourd'hui";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 62. It is a progress caption with no trailing punctuation in any language.
    /// </summary>
    IEnumerator ID62()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Opening store";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Abrindo a loja";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Abriendo la tienda";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "En ouvrant le magasin";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 63. It is a failure heading; ID64 holds the two-line explanation.
    /// </summary>
    IEnumerator ID63()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Purchase failed";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Erro na compra";
        }

        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Error en la compra";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Erreur d'achat";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 64. Every version has exactly one \n, but at a different place in the
    /// sentence in each language.
    /// </summary>
    IEnumerator ID64()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Sorry. Looks like something\nwent wrong. Please try again";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Desculpe. Parece que algo deu\nerrado. Tente novamente";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Disculpa. Parece que algo salió mal.\nIntenta nuevamente";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Pardon. Il semble qu'il y ait eu\nun problème. Essayez de nouveau";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 65. It is a success heading; ID66 holds the follow-up line.
    /// </summary>
    IEnumerator ID65()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Purchase successfull";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Compra efetuada com sucesso";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Compra exitosa";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Votre achat a été validé";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 66. It is a single-line instruction in every language.
    /// </summary>
    IEnumerator ID66()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "You can now close this tab";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Você pode fechar esta janela agora";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Ya puedes cerrar esta pestaña";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Vous pouvez fermer cet onglet";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 67. ID104 sets the same English word but a different Spanish word, so for
    /// Spanish the two ids show different text.
    /// </summary>
    IEnumerator ID67()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Advertisement";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Publicidade";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Publicidad";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Publicité";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 68. Only the English version contains a \n; the other three are single
    /// strings left for the Text box to wrap.
    /// </summary>
    IEnumerator ID68()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "This helps support the developers.\nTo never see this again, please buy the Premium package.";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Isto ajuda o desenvolvimento do jogo. Para nunca mais ver esta janela, compre a versão Premium.";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Esto ayuda a desarrollar el juego. Para no ver esta ventana nunca más, puedes comprar la versión Premium.";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Cela nous aide à développper le jeu. Pour ne plus jamais voir cet onglet, vous pouvez acheter la version Premium.";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 69. It is a one-sentence message in each language, with no line breaks.
    /// </summary>
    IEnumerator ID69()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "We couldn't connect to the internet, sorry to waste your time.";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Não foi possível conectar na internet. Desculpe pelo incômodo.";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "No fue posible conectarse a internet. Disculpa por los trastornos.";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Désolé. Il n'est pas possible de se connecter à internet.";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 70. Each version is a single line; the English text is the longest of the
    /// four.
    /// </summary>
    IEnumerator ID70()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Thanks for watching - this helps keep the game free! You can charge now!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Obrigado por assistir - isto ajuda a manter o jogo de graça!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Gracias por verla - Esto nos ayuda a mantener el juego gratis!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Merci de la voir - cela nous aide à maintenir le jeu gratuit !";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 71. It is a short caption; Spanish adds the opening ¡ and French the space
    /// before !.
    /// </summary>
    IEnumerator ID71()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Coming soon!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Em breve!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Proximamente!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Prochainement !";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 72. It is a heading; ID73 holds the longer message that goes with it.
    /// </summary>
    IEnumerator ID72()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Congratulations!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Parabéns!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Felicitaciones!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Félicitations";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 73. Each version writes one phrase in capitals for emphasis, and none
    /// contains a line break.
    /// </summary>
    IEnumerator ID73()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "You have completed all levels UNTIL NOW. Leave a comment to rush us.";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Você completou tudo, POR ENQUANTO. Deixe um comentário para nos apressar!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "!Has completado todo, POR AHORA. Deja un comentario para apurarnos.";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Vous avez tout fini, POUR L'INSTANT. Encouragez-nous avec un commentaire.";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 75. It is a one-word button caption; Portuguese and Spanish share the same
    /// word.
    /// </summary>
    IEnumerator ID75()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Review";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Comentar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Comentar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Critiquez";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 76. Portuguese and Spanish share the same caption here as well.
    /// </summary>
    IEnumerator ID76()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Open";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Abrir";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Abrir";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Ouvrir";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 77. It is a status caption; Spanish adds the opening ¡.
    /// </summary>
    IEnumerator ID77()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Locked!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Bloqueado!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Bloqueado!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Bloqué !";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 78. It holds the same four strings as the static ID126, but typed separately,
    /// so editing one does not change the other.
    /// </summary>
    IEnumerator ID78()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Game Paused";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Jogo Pausado";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Juego Pausado";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Jeu en Pause";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 79. It is a question; Spanish wraps it in ¿ and ?.
    /// </summary>
    IEnumerator ID79()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Insert Energy Block?";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Inserir Bloco de Energia?";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¿Insertar Bloque de Energía?";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Insérer un Bloc d'Énergie ?";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 80. It is a confirmation question; ID81 holds the consequence text.
    /// </summary>
    IEnumerator ID80()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Are you sure?";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Tem certeza?";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¿Seguro?";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Vous êtes sûr ?";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 81. It is a single-line warning in each language.
    /// </summary>
    IEnumerator ID81()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "You will lose a battery";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Você perderá uma bateria";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Perderás una batería";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Vous perdrez une batterie";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 82. Portuguese and Spanish share the caption, and French differs by one
    /// letter.
    /// </summary>
    IEnumerator ID82()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Confirm";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Confirmar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Confirmar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Confirmer";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 83. It fills the label from the static ID199, so a language outside the four
    /// shows ID199's English fallback instead of leaving the scene text in place.
    /// </summary>
    IEnumerator ID83()
    {
        text.text = ID199();
        yield return null;
    }
    /// <summary>
    /// Selected by id 84. It delegates to ID200 and, like ID83, always assigns a value because the
    /// static method always returns a string.
    /// </summary>
    IEnumerator ID84()
    {
        text.text = ID200();
        yield return null;
    }
    /// <summary>
    /// Selected by id 85. It delegates to ID201, so its wording lives in one place shared with any
    /// code calling ID201.
    /// </summary>
    IEnumerator ID85()
    {
        text.text = ID201();
        yield return null;
    }
    /// <summary>
    /// Selected by id 86. Portuguese and Spanish say tap, while French says click.
    /// </summary>
    IEnumerator ID86()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Tap to skip";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Toque para pular";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Toque para saltar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Cliquez pour avancer";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 87. It delegates to ID202 and, like the other delegating coroutines, shows
    /// the English fallback for an unlisted language.
    /// </summary>
    IEnumerator ID87()
    {
        text.text = ID202();
        yield return null;
    }
    /// <summary>
    /// Selected by id 88. It delegates to ID134. Ids 88 to 93 map in order onto the static methods
    /// ID134 to ID139.
    /// </summary>
    IEnumerator ID88()
    {
        text.text = ID134();
        yield return null;
    }
    /// <summary>
    /// Selected by id 89. It delegates to ID135, the second of the six ids that map onto ID134 to
    /// ID139.
    /// </summary>
    IEnumerator ID89()
    {
        text.text = ID135();
        yield return null;
    }
    /// <summary>
    /// Selected by id 90. It delegates to ID136.
    /// </summary>
    IEnumerator ID90()
    {
        text.text = ID136();
        yield return null;
    }
    /// <summary>
    /// Selected by id 91. It delegates to ID137.
    /// </summary>
    IEnumerator ID91()
    {
        text.text = ID137();
        yield return null;
    }
    /// <summary>
    /// Selected by id 92. It delegates to ID138.
    /// </summary>
    IEnumerator ID92()
    {
        text.text = ID138();
        yield return null;
    }
    /// <summary>
    /// Selected by id 93. It delegates to ID139, so the label shows the same prompt text that ID139
    /// returns to any other caller.
    /// </summary>
    IEnumerator ID93()
    {
        text.text = ID139();
        yield return null;
    }
    /// <summary>
    /// Selected by id 94. It is a heading; Spanish adds ¡ and French the space before !.
    /// </summary>
    IEnumerator ID94()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "New Record!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Novo Recorde!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Nuevo Récord!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Nouveau Record !";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 95. English, Portuguese and Spanish share one word, and only French differs.
    /// </summary>
    IEnumerator ID95()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Tutorial";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Tutorial";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Tutorial";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Didacticiel";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 96. As with ID86, Portuguese and Spanish say tap while French says click.
    /// </summary>
    IEnumerator ID96()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Tap to start";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Toque para iniciar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Toque para empezar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Cliquez pour commencer";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 97. It is a one- or two-word caption; the French one is the longest.
    /// </summary>
    IEnumerator ID97()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Introducing";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Introduzindo";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Introduciendo";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "On vous présente";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 98. This is one of several game element names in ids 98 to 103. Each is
    /// capitalized word by word in every language.
    /// </summary>
    IEnumerator ID98()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Energy Block";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Bloco de Energia";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Bloque de Energía";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Bloque d'Énergie";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 99. It is a multi-word element name in each language.
    /// </summary>
    IEnumerator ID99()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Falling Floor";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Chão que Cai";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Piso que se Cae";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Sol qui Tombe";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 100. English uses two words, while each translation uses a single noun.
    /// </summary>
    IEnumerator ID100()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Change Gear";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Engrenagem";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Engranaje";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Engrenage";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 101. It is an element name; the color word comes after the noun in the three
    /// translations.
    /// </summary>
    IEnumerator ID101()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Yellow Duct";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Tubo Amarelo";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Tubo Amarillo";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Conduit Jaune";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 102. It is built like ID101 with a different color.
    /// </summary>
    IEnumerator ID102()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Purple Duct";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Tubo Roxo";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Tubo Violeta";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Conduit Violet";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 103. English uses a single word, while the three translations use a
    /// three-word phrase.
    /// </summary>
    IEnumerator ID103()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Faser";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Campo de Força";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Campo de Fuerza";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Champ de Force";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 104. It matches ID67 in every language except Spanish.
    /// </summary>
    IEnumerator ID104()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Advertisement";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Publicidade";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Propaganda";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Publicité";
        }
        yield return null;
    }



    /// <summary>
    /// Selected by id 105. It is a caption naming the platform's game service, with the service
    /// name translated in each language.
    /// </summary>
    IEnumerator ID105()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Login to Play Games";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Login na Play Jogos";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Entrar a Play Juegos";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Entrer à Play Jeux";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 106. The French caption is the same word that ID188 uses in French, so the
    /// two buttons read alike in French.
    /// </summary>
    IEnumerator ID106()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Skip";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Pular";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Saltar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Refuser";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 107. It is a one-sentence description in each language, without line breaks.
    /// </summary>
    IEnumerator ID107()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "By activating this, you have access to Google Achievements, Leaderboards and more!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Ao ativar isto, você tem acesso às Conquistas do Google, aos Painéis de colocação e mais";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Al activarlo, tienes accesso a los Logros de Google, a las Puntuaciones, y más";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "En l'activant, vous avez accès aux Réussites sur Google, à vos Points, et plus";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 108. It is a one-word button caption.
    /// </summary>
    IEnumerator ID108()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Login";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Entrar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Ingresar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Connecter";
        }

        yield return null;
    }
    /// <summary>
    /// Selected by id 109. Its Portuguese word is the same as ID46's Portuguese caption.
    /// </summary>
    IEnumerator ID109()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Retry";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Recarregar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Reintentar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Réessayer";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 110. It is a one-word navigation caption.
    /// </summary>
    IEnumerator ID110()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Next";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Avançar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Avanzar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Suivant";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 111. It delegates to ID125; ID203 does the same, so ids 111 and 203 always
    /// show identical text.
    /// </summary>
    IEnumerator ID111()
    {
        text.text = ID125();
        yield return null;
    }
    /// <summary>
    /// Selected by id 112. It delegates to ID124, so for an unlisted language it shows ID124's
    /// fallback rather than its English branch.
    /// </summary>
    IEnumerator ID112()
    {
        text.text = ID124();
        yield return null;
    }

    /// <summary>
    /// Selected by id 113. English stays on one line, while the other three languages split across
    /// two lines with \n.
    /// </summary>
    IEnumerator ID113()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Masks On";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Máscaras\nAtivadas";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Máscaras\nActivadas";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Masques\nActivés";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 114. It is the counterpart of ID113, with the same split: one line in English
    /// and two lines elsewhere.
    /// </summary>
    IEnumerator ID114()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Masks Off";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Máscaras\nDesativadas";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Máscaras\ndDesactivadas";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Masques\nDesactivés";
        }
        yield return null;
    }

    /// <summary>
    /// Public and static, so it can be called without an instance. It returns the word for the
    /// saved language. Any other language, for example SystemLanguage.German, falls through to
    /// "On".
    /// </summary>
    public static string ID115()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "On";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Ligado";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Encendido";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Allumé";
        }
        // Reached only when none of the four languages matched; it repeats the English value.
        return "On";
    }

    /// <summary>
    /// Built like ID115: four language branches plus an English fallback, so it always returns a
    /// non-null string.
    /// </summary>
    public static string ID116()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Off";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Desligado";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Apagado";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Éteint";
        }
        return "Off";
    }

    /// <summary>
    /// It returns the word for slow. An unlisted language gets the English word.
    /// </summary>
    public static string ID117()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Slow";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Devagar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Lento";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Lent";
        }
        return "Slow";
    }

    /// <summary>
    /// All five returns are "Normal", so the result is the same for every language, including
    /// unlisted ones.
    /// </summary>
    public static string ID118()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Normal";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Normal";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Normal";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Normal";
        }
        return "Normal";
    }

    /// <summary>
    /// Portuguese and Spanish share a return value here; the fallback is English.
    /// </summary>
    public static string ID119()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Fast";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Rápido";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Rápido";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Rapide";
        }
        return "Fast";
    }
    /// <summary>
    /// It returns a caption that ends with a colon in every language. French has no space before
    /// the colon, unlike the ! and ? strings elsewhere in this class.
    /// </summary>
    public static string ID120()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Language:";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Idioma:";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Idioma:";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Langue:";
        }
        return "Language:";
    }

    /// <summary>
    /// It returns the name of the saved language written in that language, for example "Español"
    /// for Spanish, and "English" for any language outside the four.
    /// </summary>
    public static string ID121()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "English";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Português";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Español";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Français";
        }
        return "English";
    }
    /// <summary>
    /// It returns a single word, or two for French. The fallback is English.
    /// </summary>
    public static string ID122()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Remaining";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Restante";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Restante";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Il reste";
        }
        return "Remaining";
    }

    /// <summary>
    /// It returns a lower-case plural noun in each language, with an English fallback.
    /// </summary>
    public static string ID123()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "days";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "dias";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "días";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "jours";
        }
        return "days";
    }
    /// <summary>
    /// It returns the defeat caption. The English branch returns "Game Over", but the fallback for
    /// an unlisted language returns "Game Lost", so callers see different English text in those two
    /// cases.
    /// </summary>
    public static string ID124()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Game Over";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Jogo Perdido";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Juego Perdido";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Partie Perdue";
        }
        // Reached only for languages outside the four, which is why this text can differ from the
        // English branch above.
        return "Game Lost";
    }
    /// <summary>
    /// It returns the victory caption. ID111 and ID203 both show this value, and an unlisted
    /// language gets the same text as English.
    /// </summary>
    public static string ID125()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Game Won";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Jogo Ganho";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Juego Ganado";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Victoire";
        }
        return "Game Won";
    }
    /// <summary>
    /// It returns the same four strings that the ID78 coroutine writes, with English as the
    /// fallback.
    /// </summary>
    public static string ID126()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Game Paused";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Jogo Pausado";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Juego Pausado";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Jeu en Pause";
        }
        return "Game Paused";
    }

    /// <summary>
    /// Returns a composite format string, not finished text. The caller passes it to string.Format
    /// with a number. With the English pattern, 1234567 gives "1,234,567 PP", and 0 still shows "0
    /// PP" because of the final 0 placeholder. Every language groups with the ',' placeholder; the
    /// separator shown is the group separator of the culture given to string.Format.
    /// </summary>
    public static string ID127()
    {
        // All five returns are the same string, so the result never depends on the saved language;
        // only the culture given to string.Format changes the output.
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "{0:###,##0} PP";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "{0:###,##0} PP";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "{0:###,##0} PP";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "{0:###,##0} PP";
        }
        return "{0:###,##0} PP";
    }
    /// <summary>
    /// Same pattern as ID127 with a W suffix. For example, 25000 formats as "25,000 W" with an
    /// en-US culture and "25.000 W" with a pt-BR culture, and 0 gives "0 W".
    /// </summary>
    public static string ID128()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "{0:###,##0} W";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "{0:###,##0} W";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "{0:###,##0} W";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "{0:###,##0} W";
        }
        return "{0:###,##0} W";
    }
    /// <summary>
    /// It returns a single word. English, French and the fallback share one spelling, and Spanish
    /// adds an accent.
    /// </summary>
    public static string ID129()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Record";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Recorde";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Récord";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Record";
        }
        return "Record";
    }

    /// <summary>
    /// It returns a lower-case status word ending in "..." in every language, with an English
    /// fallback.
    /// </summary>
    public static string ID130()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "checking...";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "verificando...";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "verificando...";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "vérification...";
        }
        return "checking...";
    }
    /// <summary>
    /// It returns a lower-case status phrase. Portuguese, Spanish and French each use a longer noun
    /// phrase than English.
    /// </summary>
    public static string ID131()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "check failed";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "erro na verificação";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "error en la verificación";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "erreur de vérification";
        }
        return "check failed";
    }
    /// <summary>
    /// The leading space lets callers append this straight after another word. The fallback is the
    /// English text.
    /// </summary>
    public static string ID132()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return " successfully";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return " com sucesso";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return " con éxito";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return " avec succès";
        }
        return " successfully";
    }
    /// <summary>
    /// It returns a lower-case status phrase. Portuguese and Spanish differ by one word.
    /// </summary>
    public static string ID133()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "code already used";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "código já utilizado";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "código ya utilizado";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "code déjà utilisé";
        }
        return "code already used";
    }




    /// <summary>
    /// It returns a heading; ID88 puts this value into a label.
    /// </summary>
    public static string ID134()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Settings";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Configurações";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Configuraciones";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Configuration";
        }
        return "Settings";
    }

    /// <summary>
    /// It returns a caption ending in a colon. ID89 shows it on a label.
    /// </summary>
    public static string ID135()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Music:";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Música:";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Música:";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Musique:";
        }
        return "Music:";
    }

    /// <summary>
    /// English returns an abbreviation, while the three translations spell the phrase out, so the
    /// label space must fit the longer forms. ID90 shows it.
    /// </summary>
    public static string ID136()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "SFX:";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Efeitos sonoros:";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Efectos sonoros:";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Effets sonores:";
        }
        return "SFX:";
    }

    /// <summary>
    /// English returns two words before the colon and the translations one word. ID91 shows it.
    /// </summary>
    public static string ID137()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Game Speed:";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Velocidade:";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Velocidad:";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Vitesse:";
        }
        return "Game Speed:";
    }

    /// <summary>
    /// French and the fallback share the English spelling. ID92 shows it.
    /// </summary>
    public static string ID138()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Code:";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Código:";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Código:";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Code:";
        }
        return "Code:";
    }
    /// <summary>
    /// It returns a prompt ending in "..." in every language. ID93 shows it.
    /// </summary>
    public static string ID139()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Enter code...";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Digite o código...";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Ingrese el código...";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Insérez le code...";
        }
        return "Enter code...";
    }
    /// <summary>
    /// It returns a culture name in language-region form, for example "pt-BR" for Portuguese. Any
    /// language outside the four gets "en-US".
    /// </summary>
    public static string ID140()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "en-US";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "pt-BR";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "es-ES";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "fr-FR";
        }
        return "en-US";
    }
    /// <summary>
    /// Selected by id 141. It is a progress caption; Portuguese and Spanish share the same word.
    /// </summary>
    IEnumerator ID141()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Signing in";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Entrando";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Entrando";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Attendez";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 142. It is a single-sentence message with no line breaks.
    /// </summary>
    IEnumerator ID142()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "We're reaching the Play Games Services. Please follow the instructions";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Estamos entrando em contato com a Play Games. Por favor, siga as instruções";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Estamos contactando con Play Juegos. Por favor, siga las instrucciones";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Nous sommes en train de nous connecter avec Play Jeux. Suivez les instructions";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 143. It is a one-word heading; ID144 holds the detail line.
    /// </summary>
    IEnumerator ID143()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Successful";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Sucesso";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Éxito";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Succès";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 144. It is a single-line confirmation message.
    /// </summary>
    IEnumerator ID144()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "You have successfully authenticated on Play Games";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Você autenticou com sucesso no Google Play Games";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Autentificación con Play Juegos exitosa";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Identification sur Play Jeux réussie";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 145. It is a failure heading; ID146 holds the detail line.
    /// </summary>
    IEnumerator ID145()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Sign in failed";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Erro de autenticação";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Error en la autentificación";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Erreur d'identification";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 146. It is a one-sentence message in each language.
    /// </summary>
    IEnumerator ID146()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Something went wrong with your authentication, sorry";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Algo deu errado com sua autenticação, desculpe";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Hubo un error en tu autentificación, disculpa";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Pardon. Il y a une erreur d'identification";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 147. It is a title whose goal text is the next id, 148.
    /// </summary>
    IEnumerator ID147()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Just the beginning";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "É só o começo";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Es solo el inicio";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "C'est juste le début";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 148. Below 1,000 no separator is needed, so all four strings show 100 the
    /// same way.
    /// </summary>
    IEnumerator ID148()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Collect 100 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Coletar 100 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Colectar 100 vatios";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Collectez 100 watts";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 149. It is the title before the 500 watts goal in ID150.
    /// </summary>
    IEnumerator ID149()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "A little power";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Um pouco de energia";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Un poco de energía";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Un peu d'énergie";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 150. As in ID148, the number needs no grouping, so it is identical in each
    /// language.
    /// </summary>
    IEnumerator ID150()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Collect 500 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Coletar 500 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Colectar 500 vatios";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Collectez 500 watts";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 151. It is the title before the 25,000 watts goal in ID152.
    /// </summary>
    IEnumerator ID151()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Breaker buster";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Caiu o disjuntor";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Se apagó el disyuntor";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Chute de tension";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 152. It uses the hand-written grouping styles: 25,000, 25.000 and 25 000.
    /// </summary>
    IEnumerator ID152()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Collect 25,000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Coletar 25.000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Colectar 25.000 vatios";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Collectez 25 000 watts";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 153. It is the title before the 50,000 watts goal in ID154.
    /// </summary>
    IEnumerator ID153()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Integrated grid";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Rede integrada";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Red integrada";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Réseau intelligent";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 154. The grouping is typed into each string, so changing the number means
    /// editing every branch.
    /// </summary>
    IEnumerator ID154()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Collect 50,000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Coletar 50.000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Colectar 50.0000 vatios";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Collectez 50 000 watts";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 155. It is the title before the 100,000 watts goal in ID156.
    /// </summary>
    IEnumerator ID155()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Going nuclear";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Usina nuclear";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Central nuclear";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Centrale nucléaire";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 156. English uses a comma, Portuguese a period and French a space as the
    /// hand-typed separator.
    /// </summary>
    IEnumerator ID156()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Collect 100,000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Coletar 100.000 watts";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Colectar 100.0000 vatios";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Collectez 100 000 watts";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 157. It is the title before the level 5 goal in ID158.
    /// </summary>
    IEnumerator ID157()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "First steps";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Primeiros passos";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Primeros pasos";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Premiers pas";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 158. It is the level 5 goal, with the same sentence shape as the other level
    /// goals.
    /// </summary>
    IEnumerator ID158()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 5";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 5";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 5";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 5";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 159. It is the title before the level 10 goal in ID160.
    /// </summary>
    IEnumerator ID159()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "One step at a time";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Um passo de cada vez";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Un paso a la vez";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Petit à petit";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 160. It is the level 10 goal.
    /// </summary>
    IEnumerator ID160()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 10";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 10";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 10";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 10";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 161. It is the title before the level 75 goal in ID162.
    /// </summary>
    IEnumerator ID161()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Charging the game";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Carregando o jogo";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Cargando el juego";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Chargement du jeu";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 162. It is the level 75 goal.
    /// </summary>
    IEnumerator ID162()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 75";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 75";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 75";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 75";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 163. It is the title before the level 125 goal in ID164.
    /// </summary>
    IEnumerator ID163()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Batteries in space";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Baterias no espaço";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Baterías en el espacio";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Batteries dans l'espace";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 164. It is the level 125 goal.
    /// </summary>
    IEnumerator ID164()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 125";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 125";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 125";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 125";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 165. It is the title before the level 175 goal in ID166.
    /// </summary>
    IEnumerator ID165()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Inside the dragon";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Dentro do dragão";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Dentro del dragón";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Dans le dragon";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 166. It is the level 175 goal.
    /// </summary>
    IEnumerator ID166()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 175";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 175";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 175";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 175";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 167. It is the title before the level 225 goal in ID168.
    /// </summary>
    IEnumerator ID167()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "In the air";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Em voo livre";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "En el aire";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Dans les airs";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 168. It is the level 225 goal.
    /// </summary>
    IEnumerator ID168()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Reach level 225";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atingir o nível 225";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Alcanzar el nivel 225";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Arrivez au niveau 225";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 169. It is the singular noun; ID170 holds the plural.
    /// </summary>
    IEnumerator ID169()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Mask";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Máscara";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Máscara";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Masque";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 170. It is the plural of ID169's noun in each language.
    /// </summary>
    IEnumerator ID170()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Masks";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Máscaras";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Máscaras";
        }

        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Masques";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 171. The name in the text stays the same in all four languages, and only the
    /// surrounding words change.
    /// </summary>
    IEnumerator ID171()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "I'm Batlator";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Eu sou Batlator";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Soy Batlator";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Je suis Batlator";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 172. Each goal text is split into two lines with \n before the place phrase.
    /// </summary>
    IEnumerator ID172()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Buy one mask\non the store";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Compre uma máscara\nna loja";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Compra una máscara\nen la tienda";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Achetez un masque\ndans le magasin";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 173. It is the title before the five-mask goal in ID174.
    /// </summary>
    IEnumerator ID173()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Costume change";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Mudança de hábito";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Cambio de hábito";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Changement de costume";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 174. The count is spelled out as a word, not a digit, in every language.
    /// </summary>
    IEnumerator ID174()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Buy five masks\non the store";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Compre cinco máscaras\nna loja";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Compra cinco máscaras\nen la tienda";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Achetez cinq masques\ndans le magasin";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 175. Portuguese and Spanish share the same text.
    /// </summary>
    IEnumerator ID175()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Masquerade ball";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Baile de máscaras";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Baile de máscaras";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Bal masqué";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 176. The count is spelled as a word and the text is split into two lines like
    /// ID172.
    /// </summary>
    IEnumerator ID176()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Buy ten masks\non the store";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Compre dez máscaras\nna loja";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Compra diez máscaras\nen la tienda";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Achetez dix masques\ndans le magasin";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 177. It is the title before the twenty-mask goal in ID178.
    /// </summary>
    IEnumerator ID177()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Carnival of Venice";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Carnaval de Veneza";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Carnaval de Venecia";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Carnaval de Venise";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 178. The count is spelled out, with the same two-line split.
    /// </summary>
    IEnumerator ID178()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Buy twenty masks\non the store";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Compre vinte máscaras\nna loja";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Compra veinte máscaras\nen la tienda";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Achetez vingt masques\ndans le magasin";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 179. It is the title before the forty-mask goal in ID180.
    /// </summary>
    IEnumerator ID179()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "The master of disguise";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Mestre do disfarce";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "El maestro del disfraz";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Le maître du déguisement";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 180. This is the largest spelled-out count in the goal series.
    /// </summary>
    IEnumerator ID180()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Buy forty masks\non the store";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Compre quarenta máscaras\nna loja";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Compra cuarenta máscaras\nen la tienda";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Achetez quarante masques\ndans le magasin";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 181. It is a title; ID182 holds its goal text.
    /// </summary>
    IEnumerator ID181()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "It's not cheating";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Isso não é roubar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Eso no es un robo";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "C'est pas tricher";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 182. It is a single-line goal text in each language.
    /// </summary>
    IEnumerator ID182()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Use an Energy Block to help you";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Use um Bloco de Energia para lhe ajudar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Usa un Bloque de Energía para ayudarte";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Achetez un Bloc d'Énergie pour vous aider";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 183. It is a title; ID184 holds its goal text.
    /// </summary>
    IEnumerator ID183()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "The right path";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "O caminho direito";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "El sendero derecho";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Le chemin droit";
        }
        yield return null;
    }


    /// <summary>
    /// Selected by id 184. It is the goal paired with ID183's title.
    /// </summary>
    IEnumerator ID184()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Complete the right path";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Complete o caminho da direita";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Completa el sendero derecho";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Complétez le chemin à droite";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 185. It is a title; ID186 holds its goal text.
    /// </summary>
    IEnumerator ID185()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "The left path";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Ser gauche na vida";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "El sendero izquierdo";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Le chemin gauche";
        }
        yield return null;
    }


    /// <summary>
    /// Selected by id 186. It is the goal paired with ID185's title, built like ID184.
    /// </summary>
    IEnumerator ID186()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Complete the left path";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Complete o caminho da esquerda";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Completa el sendero izquierdo";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Complétez le chemin à gauche";
        }
        yield return null;
    }


    /// <summary>
    /// Selected by id 187. It is a one-word action caption.
    /// </summary>
    IEnumerator ID187()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Add";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Adicionar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Agregar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Ajouter";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 188. Its French caption is the word ID106 also uses in French.
    /// </summary>
    IEnumerator ID188()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Close";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Fechar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Cerrar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Refuser";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 189. Portuguese keeps the element name in English, while Spanish and French
    /// translate it.
    /// </summary>
    IEnumerator ID189()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Drag the Energy Block to the desired position";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Arraste o Energy Block para a posição desejada";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Arrastra el Bloque de Energía hasta la posición deseada";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Entraînez le Bloc d'Énergie jusqu'à la position désirée";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 190. It is a question heading; ID191 holds the explanation.
    /// </summary>
    IEnumerator ID190()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Did you know?";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Você sabia?";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¿Sabías que?";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Le saviez-vous ?";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 191. It is a single long sentence with no line breaks, so wrapping is left to
    /// the Text box.
    /// </summary>
    IEnumerator ID191()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "You can insert Energy Blocks in the game to help you complete the most difficult levels";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Você pode adicionar Blocos de Energia na fase para ajudá-lo a passar as mais difíceis";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Puedes adicionar Bloques de Energía en la fase para ayudarte a pasar las más difíciles";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Vous pouvez ajouter un Bloc d'Énergie dans le niveau pour vous aider à le compléter";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 192. It is a two-word action caption.
    /// </summary>
    IEnumerator ID192()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Click here";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Clique aqui";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Clica aquí";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Cliquez ici";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 194. It is a heading for the service; the static ID193 below returns a
    /// related caption as a string and is not started by id.
    /// </summary>
    IEnumerator ID194()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Play Games Services";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Conteúdo da Play Jogos";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Contenido de la Play Juegos";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Contenu de Play Jeux";
        }
        yield return null;
    }
    /// <summary>
    /// Public and static. It returns a caption ending in a colon, with the English form as the
    /// fallback.
    /// </summary>
    public static string ID193()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Play Games:";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Play Jogos:";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Play Juegos:";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Play Jeux:";
        }
        return "Play Games:";
    }
    /// <summary>
    /// It is one of a four-step set of level words, from ID195 to ID198. Portuguese and Spanish
    /// share a return value here.
    /// </summary>
    public static string ID195()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "High";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Alto";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Alto";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Fort";
        }
        return "High";
    }
    /// <summary>
    /// It is the middle step of the ID195 to ID198 set; the fallback is English.
    /// </summary>
    public static string ID196()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Medium";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Médio";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Mediano";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Moyen";
        }
        return "Medium";
    }
    /// <summary>
    /// It is the lower step of the set; each language has its own word.
    /// </summary>
    public static string ID197()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Low";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Baixo";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Bajo";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Faible";
        }
        return "Low";
    }
    /// <summary>
    /// It is the last of the four. Each translation differs, and the fallback is English.
    /// </summary>
    public static string ID198()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "Full";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "Cheio";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "Completo";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "Complet";
        }
        return "Full";
    }

    /// <summary>
    /// It returns a lower-case role title; ID83 places it on a label. Portuguese and Spanish return
    /// the same word.
    /// </summary>
    public static string ID199()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "art designer";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "artista";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "artista";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "artiste";
        }
        return "art designer";
    }
    /// <summary>
    /// It returns a lower-case role title, shown by ID84. Portuguese and Spanish return the same
    /// word.
    /// </summary>
    public static string ID200()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "code developer";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "programador";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "programador";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "programmeur";
        }
        return "code developer";
    }
    /// <summary>
    /// It returns a lower-case caption, shown by ID85, with an English fallback.
    /// </summary>
    public static string ID201()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "app version";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "versão do aplicativo";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "version de aplicación";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "version de l'application";
        }
        return "app version";
    }
    /// <summary>
    /// It returns a lower-case noun, shown by ID87. Portuguese and Spanish return the same word.
    /// </summary>
    public static string ID202()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            return "music";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            return "música";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            return "música";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            return "musique";
        }
        return "music";
    }
    /// <summary>
    /// Selected by id 203. It delegates to ID125, exactly as ID111 does.
    /// </summary>
    IEnumerator ID203()
    {
        text.text = ID125();
        yield return null;
    }
    /// <summary>
    /// Selected by id 204. It is a single-sentence notice with no line breaks, and French is the
    /// longest version.
    /// </summary>
    IEnumerator ID204()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "We've updated the first stages and pushed your progress forward. Enjoy the new levels!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atualizamos os primeiros níveis e impulsionamos seu progresso. Aproveite os novos níveis!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Hemos actualizado los primeros niveles y avanzado su progreso. ¡Disfruta los nuevos niveles!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Nous avons mis à jour les premiers niveaux et avons avancé votre progrès. Profitez de nouveaux niveaux !";
        }
        yield return null;
    }

    /// <summary>
    /// Selected by id 205. It is a heading; Spanish adds ¡ and French the space before !.
    /// </summary>
    IEnumerator ID205()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Atention!";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Atenção!";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "¡Atención!";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Attention !";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 206. As in ID86, Portuguese and Spanish say tap and French says click.
    /// </summary>
    IEnumerator ID206()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Tap to close";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Toque para fechar";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Toque para cerrar";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Cliquez pour fermer";
        }
        yield return null;
    }
    /// <summary>
    /// Selected by id 207. It is a one-word status caption. For a language outside the four, the
    /// label keeps its scene text.
    /// </summary>
    IEnumerator ID207()
    {
        if (SaveManager.save.language == SystemLanguage.English)
        {
            text.text = "Empty";
        }
        if (SaveManager.save.language == SystemLanguage.Portuguese)
        {
            text.text = "Vazio";
        }
        if (SaveManager.save.language == SystemLanguage.Spanish)
        {
            text.text = "Vacío";
        }
        if (SaveManager.save.language == SystemLanguage.French)
        {
            text.text = "Vide";
        }
        yield return null;
    }
}

/*
 * Releases frozen pieces of a coral path when this child touches a "Level"-tagged object, taking
 * its rules from hyphen-separated object names. The parent's name decides what is released. A name
 * with four fields unfreezes only the parent. A name with three fields reads as group-stage-sub
 * and unfreezes every sibling of the parent (the grandparent's children) in the same group whose
 * number reaches the parent's. Releasing sets RigidbodyConstraints2D.None, which also clears any
 * rotation freeze.
 */
using UnityEngine;

/// <summary>
/// Attach to a child of a named piece; the piece and every sibling that can match need a
/// Rigidbody2D, because each release calls GetComponent on them directly.
/// </summary>
public class coralWay1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Runs on every contact, so repeated hits repeat the same unfreezing, and setting None again
    /// has no further effect. Names that match no rule, such as "A-1-1" or a letter outside A to F,
    /// release nothing.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.tag=="Level")
        {
            // A four-field name such as "X-1-0-0" marks a standalone piece: only the parent is
            // released and no sibling is examined.
            if (transform.parent.name.Split('-').Length == 4)
            {
                transform.parent.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            }
            else if (transform.parent.name.Split('-').Length == 3) {
                // The loop includes the parent itself, so a "group-n-0" parent always releases
                // itself, since its own stage equals n.
                for (int i = 0; i < transform.parent.parent.childCount; i++)
                {
                    // Group A: a parent named "A-n-0" with n from 1 to 3 releases each A sibling
                    // whose stage is at least n. For example, "A-2-0" frees "A-2-x" and "A-3-x"
                    // but leaves "A-1-x" frozen. Same-letter siblings need a numeric second field;
                    // otherwise int.Parse throws and the rest of the siblings are skipped for this
                    // contact.
                    if (transform.parent.name.Split('-')[0]=="A"&& transform.parent.parent.GetChild(i).name.Split('-')[0] == "A")
                    {
                        if (transform.parent.name.Split('-')[1] == "1" && transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 1)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                        else if (transform.parent.name.Split('-')[1] == "2" && transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 2)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                        else if (transform.parent.name.Split('-')[1] == "3" && transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 3)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                    }
                    // Group B applies the same stage rule, with stages 1 and 2 only.
                    if (transform.parent.name.Split('-')[0] == "B" && transform.parent.parent.GetChild(i).name.Split('-')[0] == "B") {
                        if (transform.parent.name.Split('-')[1] == "1" && transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 1)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                        else if (transform.parent.name.Split('-')[1] == "2" && transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 2)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                    }
                    // Groups C, E and F have only a stage-1 rule, which releases every same-letter
                    // sibling whose stage is 1 or more.
                    if (transform.parent.name.Split('-')[0] == "C" && transform.parent.parent.GetChild(i).name.Split('-')[0] == "C") {
                        if (transform.parent.name.Split('-')[1] == "1" && transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 1)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                    }
                    // Group D adds sub-index rules. "D-1-0" releases every D sibling, "D-1-1" and
                    // "D-1-2" compare the sibling's third field instead of its stage, and "D-2-0"
                    // through "D-5-0" compare the stage as in group A.
                    if (transform.parent.name.Split('-')[0] == "D" && transform.parent.parent.GetChild(i).name.Split('-')[0] == "D") {
                        if (transform.parent.name.Split('-')[1] == "1" && transform.parent.name.Split('-')[2] == "0")
                        {
                            // No number is parsed here, so D siblings whose other fields are not
                            // numeric are still released.
                            transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                        }
                        else if (transform.parent.name.Split('-')[1] == "1" && transform.parent.name.Split('-')[2] == "1")
                        {
                            // D siblings need a numeric third field here. Touching under "D-1-1"
                            // frees "D-3-1" and "D-2-2" but not "D-4-0", because only field 2 is
                            // compared.
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[2])>=1)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                        else if (transform.parent.name.Split('-')[1] == "2" && transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 2)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                        else if (transform.parent.name.Split('-')[1] == "3" && transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 3)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                        else if (transform.parent.name.Split('-')[1] == "4" && transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 4)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                        else if (transform.parent.name.Split('-')[1] == "5" && transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 5)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                        else if (transform.parent.name.Split('-')[1] == "1" && transform.parent.name.Split('-')[2] == "2")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[2])>=2)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                    }
                    if (transform.parent.name.Split('-')[0] == "E" && transform.parent.parent.GetChild(i).name.Split('-')[0] == "E") {
                        if (transform.parent.name.Split('-')[1] == "1" && transform.parent.name.Split('-')[2] == "0") {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 1)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                    }
                    if (transform.parent.name.Split('-')[0] == "F" && transform.parent.parent.GetChild(i).name.Split('-')[0] == "F") {
                        if (transform.parent.name.Split('-')[1] == "1" && transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(transform.parent.parent.GetChild(i).name.Split('-')[1]) >= 1)
                            {
                                transform.parent.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            }
                        }
                    }
                }
            }
        }
    }
}
